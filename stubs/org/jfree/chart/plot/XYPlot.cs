// Stand-in for org.jfree.chart.plot's XYPlot and PlotOrientation.
namespace org.jfree.chart.plot
{
	public sealed class PlotOrientation : java.lang.Object
	{
		public static readonly PlotOrientation VERTICAL = new PlotOrientation();
		private PlotOrientation() { }
	}

	public class XYPlot : java.lang.Object
	{
		internal readonly org.jfree.data.xy.XYDataset dataset;
		internal readonly global::org.jfree.chart.axis.NumberAxis domainAxis, rangeAxis;
		internal readonly global::org.jfree.chart.renderer.xy.XYErrorRenderer renderer;

		/// <summary>
		/// Only stores its arguments, whereas JFreeChart's constructor also gives the axes and
		/// renderer this plot.
		/// </summary>
		public XYPlot(org.jfree.data.xy.XYDataset dataset, global::org.jfree.chart.axis.NumberAxis domainAxis, global::org.jfree.chart.axis.NumberAxis rangeAxis, global::org.jfree.chart.renderer.xy.XYErrorRenderer renderer)
		{
			this.dataset = dataset;
			this.domainAxis = domainAxis;
			this.rangeAxis = rangeAxis;
			this.renderer = renderer;
		}

		/// <summary>VERTICAL is the only orientation, and the one drawn.</summary>
		public virtual void setOrientation(PlotOrientation orientation) { }
	}
}
