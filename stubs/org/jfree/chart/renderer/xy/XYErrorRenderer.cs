// Stand-in for org.jfree.chart.renderer.xy.XYErrorRenderer: per-series colour and marker, points with y error bars.
using System.Collections.Generic;

namespace org.jfree.chart.renderer.xy
{
	public class XYErrorRenderer : java.lang.Object
	{
		internal bool linesVisible;
		internal readonly Dictionary<int, java.awt.Color> paints = new Dictionary<int, java.awt.Color>();
		internal readonly Dictionary<int, java.awt.Shape> shapes = new Dictionary<int, java.awt.Shape>();
		/// <summary>
		/// These setters only record values, whereas JFreeChart's also notify listeners of the
		/// change.
		/// </summary>
		public virtual void setBaseLinesVisible(bool visible) { linesVisible = visible; }
		public virtual void setSeriesPaint(int series, java.awt.Color paint) { paints[series] = paint; }
		public virtual void setSeriesShape(int series, java.awt.Shape shape) { shapes[series] = shape; }
	}
}
