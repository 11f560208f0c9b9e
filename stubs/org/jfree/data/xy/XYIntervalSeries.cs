// Stand-in for org.jfree.data.xy: XYDataItem, XYDataset, XYIntervalSeries(Collection), as the chart code calls them.
using System.Collections.Generic;

namespace org.jfree.data.xy
{
	public class XYDataItem : java.lang.Object
	{
		private readonly double x, y;
		public XYDataItem(double x, double y) { this.x = x; this.y = y; }
		public virtual double getXValue() { return x; }
		public virtual double getYValue() { return y; }
	}

	public interface XYDataset
	{
		int getSeriesCount();
	}

	/// <summary>Points kept in x order: each an x with its low/high and a y with its low/high.</summary>
	public class XYIntervalSeries : java.lang.Object
	{
		internal readonly string key;
		internal readonly List<double[]> items = new List<double[]>();
		public XYIntervalSeries(string key) { this.key = key; }

		public virtual void add(double x, double xLow, double xHigh, double y, double yLow, double yHigh)
		{
			int at = items.FindIndex(i => i[0] > x);
			items.Insert(at < 0 ? items.Count : at, new[] { x, xLow, xHigh, y, yLow, yHigh });
		}
	}

	public class XYIntervalSeriesCollection : java.lang.Object, XYDataset
	{
		internal readonly List<XYIntervalSeries> series = new List<XYIntervalSeries>();
		public virtual void addSeries(XYIntervalSeries s) { series.Add(s); }
		public virtual int getSeriesCount() { return series.Count; }
	}
}
