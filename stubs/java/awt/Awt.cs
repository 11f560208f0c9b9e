// Stand-in for java.awt's Color, Font, Shape and Graphics2D, as far as the chart code calls them.
namespace java.awt
{
	public class Color : java.lang.Object
	{
		public static readonly Color BLACK = new Color(0, 0, 0), GRAY = new Color(128, 128, 128), DARK_GRAY = new Color(64, 64, 64), WHITE = new Color(255, 255, 255);
		internal readonly int red, green, blue;
		public Color(int r, int g, int b) { red = r; green = g; blue = b; }
		internal ScottPlot.Color toScottPlot() { return new ScottPlot.Color((byte)red, (byte)green, (byte)blue); }
	}

	public class Font : java.lang.Object
	{
		public const int PLAIN = 0, BOLD = 1;
		internal readonly string name;
		internal readonly int style, size;
		public Font(string name, int style, int size) { this.name = name; this.style = style; this.size = size; }
	}

	public interface Shape { }

	/// <summary>Receives pictures drawn on it; dispose hands them to whatever created it.</summary>
	public abstract class Graphics2D : java.lang.Object
	{
		internal abstract void drawPicture(byte[] png, java.awt.geom.Rectangle2D area);
		public abstract void dispose();
	}
}
