// Stand-in for org.jfree.util.ShapeUtilities: the marker shapes the chart code asks for.
namespace org.jfree.util
{
	public class ShapeUtilities : java.lang.Object
	{
		/// <summary>
		/// Both crosses ignore the thickness t, which JFreeChart's shapes use for the width of
		/// their arms.
		/// </summary>
		public static java.awt.Shape createRegularCross(float l, float t) { return new Marker(ScottPlot.MarkerShape.Cross, l); }
		public static java.awt.Shape createDiagonalCross(float l, float t) { return new Marker(ScottPlot.MarkerShape.Eks, l); }
		public static java.awt.Shape createUpTriangle(float s) { return new Marker(ScottPlot.MarkerShape.FilledTriangleUp, s); }
		public static java.awt.Shape createDownTriangle(float s) { return new Marker(ScottPlot.MarkerShape.FilledTriangleDown, s); }
		public static java.awt.Shape createDiamond(float s) { return new Marker(ScottPlot.MarkerShape.FilledDiamond, s); }
	}

	/// <summary>A marker shape, drawn 3 * size pixels wide.</summary>
	internal sealed class Marker : java.lang.Object, java.awt.Shape
	{
		internal readonly ScottPlot.MarkerShape kind;
		internal readonly float size;
		internal Marker(ScottPlot.MarkerShape kind, float size) { this.kind = kind; this.size = size; }
	}
}
