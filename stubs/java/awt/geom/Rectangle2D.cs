// Stand-in for java.awt.geom.Rectangle2D and Rectangle2D.Double.
namespace java.awt.geom
{
	public abstract class Rectangle2D : java.lang.Object
	{
		public abstract double getX();
		public abstract double getY();
		public abstract double getWidth();
		public abstract double getHeight();

		public class Double : Rectangle2D
		{
			/// <summary>
			/// Fixed once built, whereas Java's Rectangle2D.Double has public fields and setRect.
			/// </summary>
			private readonly double x, y, w, h;
			public Double(double x, double y, double w, double h) { this.x = x; this.y = y; this.w = w; this.h = h; }
			public override double getX() { return x; }
			public override double getY() { return y; }
			public override double getWidth() { return w; }
			public override double getHeight() { return h; }
		}
	}
}
