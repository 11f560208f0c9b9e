// Stand-in for java.text.NumberFormat and DecimalFormat (patterns such as "#0.####", HALF_EVEN rounding).
namespace java.text
{
	public abstract partial class NumberFormat : java.lang.Object
	{
		public abstract string format(double d);
	}

	public partial class DecimalFormat : NumberFormat
	{
		private readonly string pattern;
		public DecimalFormat(string pattern) { this.pattern = pattern; }
		public override string format(double d)
		{
			// As Java's default symbols print them: a 0/0 ratio such as the normalized IDF of a
			// one-document dictionary is "NaN".
			if (double.IsNaN(d)) return "NaN";
			int point = pattern.IndexOf('.');
			int decimals = point < 0 ? 0 : pattern.Length - point - 1;
			decimal m = global::System.Math.Round((decimal)d, decimals, global::System.MidpointRounding.ToEven);
			return m.ToString(pattern, global::System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
