// Stand-in for org.jfree.chart's JFreeChart, ChartColor and ChartUtilities: an XY chart of points
// with y error bars, drawn with ScottPlot.
using System.Linq;
using org.jfree.chart.plot;
using org.jfree.data.xy;

namespace org.jfree.chart
{
	public class JFreeChart : java.lang.Object
	{
		public static readonly java.awt.Font DEFAULT_TITLE_FONT = new java.awt.Font("SansSerif", java.awt.Font.BOLD, 18);
		private readonly string title;
		private readonly java.awt.Font titleFont;
		private readonly XYPlot plot;
		private readonly bool legend;

		public JFreeChart(string title, java.awt.Font titleFont, XYPlot plot, bool createLegend)
		{
			this.title = title;
			this.titleFont = titleFont;
			this.plot = plot;
			legend = createLegend;
		}

		/// <summary>Draws the chart into the area, as a picture of twice its resolution.</summary>
		public virtual void draw(java.awt.Graphics2D g2, java.awt.geom.Rectangle2D area)
		{
			g2.drawPicture(render((int)area.getWidth(), (int)area.getHeight(), ScottPlot.ImageFormat.Png, 2), area);
		}

		/// <summary>The chart as an image of width * scale by height * scale pixels.</summary>
		internal byte[] render(int width, int height, ScottPlot.ImageFormat format, double scale)
		{
			ScottPlot.Plot p = new ScottPlot.Plot { ScaleFactor = scale };
			// Any dataset other than XYIntervalSeriesCollection fails this cast, while JFreeChart
			// accepts any XYDataset.
			XYIntervalSeriesCollection data = (XYIntervalSeriesCollection)plot.dataset;
			for (int i = 0; i < data.series.Count; i++)
			{
				XYIntervalSeries s = data.series[i];
				double[] xs = s.items.Select(v => v[0]).ToArray(), ys = s.items.Select(v => v[3]).ToArray();
				ScottPlot.Plottables.Scatter points = p.Add.Scatter(xs, ys, plot.renderer.paints.TryGetValue(i, out java.awt.Color paint) ? paint.toScottPlot() : null);
				points.LegendText = s.key;
				points.LineWidth = plot.renderer.linesVisible ? 1 : 0;
				if (plot.renderer.shapes.TryGetValue(i, out java.awt.Shape shape) && shape is org.jfree.util.Marker marker)
				{
					points.MarkerShape = marker.kind;
					points.MarkerSize = 3 * marker.size;
				}
				// Only y error bars are drawn, while XYErrorRenderer also draws x error bars by
				// default.
				p.Add.Plottable(new ScottPlot.Plottables.ErrorBar(xs, ys, null, null, s.items.Select(v => v[5] - v[3]).ToArray(), s.items.Select(v => v[3] - v[4]).ToArray()) { Color = points.MarkerColor });
			}
			// Only the font's size is used here, and its family and bold style are ignored, unlike
			// JFreeChart.
			p.Title(title, titleFont.size);
			p.XLabel(plot.domainAxis.label);
			p.YLabel(plot.rangeAxis.label);
			if (legend && data.series.Count > 0)
			{
				p.ShowLegend(ScottPlot.Edge.Bottom);
			}
			return p.GetImageBytes((int)(width * scale), (int)(height * scale), format);
		}
	}

	public class ChartColor : java.awt.Color
	{
		public static readonly ChartColor DARK_RED = new ChartColor(128, 0, 0), DARK_BLUE = new ChartColor(0, 0, 128), DARK_GREEN = new ChartColor(0, 100, 0),
			DARK_YELLOW = new ChartColor(128, 128, 0), DARK_MAGENTA = new ChartColor(128, 0, 128);
		public ChartColor(int r, int g, int b) : base(r, g, b) { }
	}

	public class ChartUtilities : java.lang.Object
	{
		public static void saveChartAsPNG(java.io.File file, JFreeChart chart, int width, int height) { write(file, chart.render(width, height, ScottPlot.ImageFormat.Png, 1)); }

		public static void saveChartAsJPEG(java.io.File file, JFreeChart chart, int width, int height) { write(file, chart.render(width, height, ScottPlot.ImageFormat.Jpeg, 1)); }

		private static void write(java.io.File file, byte[] picture)
		{
			java.io.OutputStream o = new java.io.FileOutputStream(file);
			try { o.write(picture); }
			finally { o.close(); }
		}
	}
}
