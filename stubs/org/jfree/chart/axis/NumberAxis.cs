// Stand-in for org.jfree.chart.axis.NumberAxis: a numeric axis with its label.
namespace org.jfree.chart.axis
{
	public class NumberAxis : java.lang.Object
	{
		internal readonly string label;
		public NumberAxis(string label) { this.label = label; }
	}
}
