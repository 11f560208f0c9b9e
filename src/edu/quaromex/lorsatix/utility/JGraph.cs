/*
 * Turns a map of measured scores into an error-bar chart and writes it as PNG, JPEG or PDF. The
 * public savePlot first calls createPlots, which groups the input entries into named series in the
 * shared dataItemList. createDataset then turns each series into interval items of score plus or
 * minus a spread, and the private savePlot renders them with JFreeChart. dataItemList is never
 * cleared, so calling savePlot again adds every point a second time.
 */
using System;
using com.lowagie.text;
using com.lowagie.text.pdf;
using java.awt.geom;
using javax.swing;
using org.jfree.chart;
using org.jfree.chart.axis;
using org.jfree.chart.plot;
using org.jfree.chart.renderer.xy;
using org.jfree.data.xy;
using org.jfree.util;

namespace edu.quaromex.lorsatix.utility
{
    public class JGraph : java.lang.Object
    {
        private string fileName;
        private string title;
        /// <summary>
        /// Keys are strings of the form "&lt;path&gt;-&lt;size&gt;:&lt;legend&gt;". Values are
        /// Pairs whose A is an Integer score and whose B is a Double spread.
        /// </summary>
        private java.util.HashMap dataSet;
        private const int BLACK_WHITE = 100;
        private const int COLOR = 101;
        /// <summary>
        /// Maps each legend to a list of Pairs, each holding the spread and an XYDataItem of (size,
        /// score).
        /// </summary>
        private java.util.Map dataItemList;

        public JGraph(java.util.HashMap dataSet, string fileName)
        {
            title = "";
            dataItemList = new java.util.HashMap();
            this.dataSet = dataSet;
            this.fileName = fileName;
        }

        public virtual void setTitle(string title)
        {
            this.title = title;
        }

        public virtual void savePlot()
        {
            createPlots();
            // The axis labels are fixed, and this call always selects colour.
            savePlot(fileName, title, "Percent Mangled", "Average Score", COLOR, createDataset(dataItemList));
        }

        private void createPlots()
        {
            for (java.util.Iterator iterator = dataSet.entrySet().iterator(); iterator.hasNext(); ) 
            {
                java.util.Map.Entry pairEntry = (java.util.Map.Entry) iterator.next();
                string legend = (string) pairEntry.getKey();
                
                // Takes the text after the last ':' plus a trailing space, so "runs/a-25:sdhash"
                // gives "sdhash "; a key with no ':' keeps the whole key.
                legend = legend.Substring(legend.LastIndexOf(':') + 1) + " ";
                
                int size;
                string path;
                // For "runs/a-25:sdhash" the size is the text between the last '-' and the last
                // ':', which is "25". Keys containing "null" skip this parse and plot at x = 0.
                if (!((string) pairEntry.getKey()).Contains("null"))
                {
                    path = ((string) pairEntry.getKey()).Substring(0, ((string) pairEntry.getKey()).LastIndexOf('-'));
                    size = java.lang.Integer.parseInt(((string) pairEntry.getKey()).Substring(((string) pairEntry.getKey()).LastIndexOf('-') + 1,
                            ((string) pairEntry.getKey()).LastIndexOf(':') - ((string) pairEntry.getKey()).LastIndexOf('-') - 1));
                }
                else
                {
                    size = 0; path = (string) pairEntry.getKey();
                }

                // Entries sharing a legend join one list, so each distinct legend becomes one
                // series in the chart.
                if (!dataItemList.containsKey(legend))
                {
                    XYDataItem xydi = new XYDataItem(size, ((java.lang.Integer) ((Pair)pairEntry.getValue()).getA()).intValue());
                    java.util.List pairList = new java.util.ArrayList();
                    pairList.add(new Pair(((Pair) pairEntry.getValue()).getB(), xydi));
                    dataItemList.put(legend, pairList);
                }
                else
                {
                    Pair pair = new Pair(((Pair) pairEntry.getValue()).getB(), new XYDataItem(size,
                            ((java.lang.Integer) ((Pair) pairEntry.getValue()).getA()).intValue()));
                    ((java.util.List) dataItemList.get(legend)).add(pair);
                }
            }
        }

        private XYDataset createDataset(java.util.Map dataItemList)
        {
            XYIntervalSeriesCollection dataset = new XYIntervalSeriesCollection();

            for (java.util.Iterator iterator = dataItemList.entrySet().iterator(); iterator.hasNext(); )
            {
                java.util.Map.Entry pairEntry = (java.util.Map.Entry) iterator.next();
                // Series order, and with it colour and shape, follows HashMap iteration order,
                // which is not fixed.
                XYIntervalSeries series = new XYIntervalSeries((string) pairEntry.getKey());
                for (java.util.Iterator iter = ((java.util.List) pairEntry.getValue()).iterator(); iter.hasNext(); )
                {
                    Pair stdMeanPair = (Pair)iter.next();
                    // The spread is added to and subtracted from the score, so a score of 80 with
                    // a spread of 5 gives an error bar from 75 to 85.
                    double Yhigh = ((java.lang.Double) stdMeanPair.getA()).doubleValue() + ((XYDataItem) stdMeanPair.getB()).getYValue();
                    double Ylow = ((XYDataItem) stdMeanPair.getB()).getYValue() - ((java.lang.Double)stdMeanPair.getA()).doubleValue();
                    XYDataItem tmp = (XYDataItem) stdMeanPair.getB();
                    // X low and high both equal x, so each point has only a vertical error bar.
                    series.add(tmp.getXValue(),tmp.getXValue(), tmp.getXValue(),
                            tmp.getYValue(), Ylow, Yhigh);
                }
                dataset.addSeries(series);
            }
            return dataset;
        }
        private static java.awt.Color[] GRAY_SCALE = new java.awt.Color[]
                {
                        java.awt.Color.BLACK, java.awt.Color.GRAY, java.awt.Color.DARK_GRAY
                };
        private static java.awt.Color[] DARK_COLORS = new java.awt.Color[]
                {
                        java.awt.Color.DARK_GRAY, ChartColor.DARK_RED, ChartColor.DARK_BLUE, ChartColor.DARK_GREEN,
                        ChartColor.DARK_YELLOW, ChartColor.DARK_MAGENTA
                };

        private static java.awt.Shape[] SHAPES = new java.awt.Shape[]
                {
                        ShapeUtilities.createRegularCross(3, 1), ShapeUtilities.createDiagonalCross(3, 1),
                        ShapeUtilities.createUpTriangle(3),
                        ShapeUtilities.createDownTriangle(3),
                        ShapeUtilities.createDiamond(3)
                };

        private void savePlot(string path, string title, string xaxisLabel, string yaxisLabel, int whiteBlackOrColor, XYDataset dataSet)
        {
            XYErrorRenderer render = new XYErrorRenderer();
            render.setBaseLinesVisible(true);
 
            for (int i = 0; i < dataSet.getSeriesCount(); i++)
            {
                if (whiteBlackOrColor == BLACK_WHITE)
                {
                    // Colours and shapes cycle by series index: with seven series, series 6 reuses
                    // DARK_COLORS[0] and SHAPES[1].
                    render.setSeriesPaint(i, GRAY_SCALE[i%GRAY_SCALE.Length]);
                }
                else
                {
                    render.setSeriesPaint(i, DARK_COLORS[i%DARK_COLORS.Length]);
                }

                render.setSeriesShape(i, SHAPES[i % SHAPES.Length]);
            }

            // create the chart...
            XYPlot plot = new XYPlot(dataSet, new NumberAxis(xaxisLabel), new NumberAxis(yaxisLabel), render);

            plot.setOrientation(PlotOrientation.VERTICAL);
            // Sets a process-wide Swing default only when none exists, so an existing
            // Panel.background is left alone.
            if (UIManager.get("Panel.background") == null)
            {
                UIManager.put("Panel.background", java.awt.Color.WHITE);
            }
            // The final true turns on the legend, which shows each legend string as a series name.
            JFreeChart chart = new JFreeChart(
                    title, JFreeChart.DEFAULT_TITLE_FONT, plot, true);

            //// write file
            int width = 640; /* Width of the image */
            int height = 480; /* Height of the image */

            string s = path;
            // The extension test ignores case, and any path not ending in .png or .jpeg, including
            // ".jpg", is written as a PDF.
            if (s.ToLowerInvariant().EndsWith(".png", StringComparison.Ordinal))
            {
                try
                {
                    ChartUtilities.saveChartAsPNG(new java.io.File(s), chart, width, height);
                }
                catch (java.io.IOException ioe)
                {
                    ExceptionHandler.handleException(ioe);
                }
            }
            else if (s.ToLowerInvariant().EndsWith(".jpeg", StringComparison.Ordinal))
            {
                try
                {
                    ChartUtilities.saveChartAsJPEG(new java.io.File(s), chart, width, height);
                }
                catch (java.io.IOException ioe)
                {
                    ExceptionHandler.handleException(ioe);
                }
            }
            else
            {
                if (!s.ToLowerInvariant().EndsWith(".pdf", StringComparison.Ordinal))
                {
                    // For example, "chart.jpg" becomes "chart.jpg.pdf".
                    s = s + ".pdf";
                }
                // The page is sized to the 640 by 480 chart, so the template fills it exactly.
                Rectangle pagesize = new Rectangle(width, height);
                Document document = new Document(pagesize);
                try
                {
                    PdfWriter writer = PdfWriter.getInstance(document, new java.io.FileOutputStream(s));
                    document.open();
                    PdfContentByte cb = writer.getDirectContent();
                    PdfTemplate tp = cb.createTemplate(width, height);
                    // The chart is drawn into a PDF template through Graphics2D, which is disposed
                    // before the template is placed on the page.
                    java.awt.Graphics2D g2 = tp.createGraphics(width, height, new DefaultFontMapper());
                    Rectangle2D r2D = new Rectangle2D.Double(0, 0, width, height);
                    chart.draw(g2, r2D);
                    g2.dispose();
                    cb.addTemplate(tp, 0, 0);
                }
                catch(java.io.FileNotFoundException ioe)
                {
                    ExceptionHandler.handleException(ioe);
                }
                catch(DocumentException de)
                {
                    ExceptionHandler.handleException(de);
                }
                
                // Runs after either catch as well, so the document is closed whether or not
                // writing succeeded.
                document.close();
            }
        }
        /// <summary>
        /// With no name given, the output goes to "generateRandomFilename.pdf" in the working
        /// directory, since that name matches no image extension.
        /// </summary>
        public JGraph(java.util.HashMap dataSet)
        {
            title = "";
            dataItemList = new java.util.HashMap();
            this.dataSet = dataSet;
            fileName = "generateRandomFilename";
        }

    }
}
