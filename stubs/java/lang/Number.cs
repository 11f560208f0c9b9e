// Stand-in for java.lang's boxed numbers (Number, Integer, Long, Float, Double, Boolean) and Math.
using global::System.Globalization;

namespace java.lang
{
	public abstract partial class Number : Object, Comparable
	{
		internal abstract object unbox();
		public virtual int intValue() { return (int)longValue(); }
		public virtual long longValue() { return (long)doubleValue(); }
		public virtual float floatValue() { return (float)doubleValue(); }
		public abstract double doubleValue();
		/// <summary>
		/// Doubles 0.0 and -0.0 count as equal here, since .NET compares them equal, whereas Java's
		/// Double.equals tells them apart.
		/// </summary>
		public override bool equals(object o) { return o != null && o.GetType() == GetType() && unbox().Equals(((Number)o).unbox()); }
		/// <summary>
		/// Double and Float hashes come from .NET, not from Java's bit-pattern formula.
		/// </summary>
		public override int hashCode() { return unbox().GetHashCode(); }
		public override string toString() { return String.valueOf(unbox()); }
		public virtual int compareTo(object o) { return doubleValue().CompareTo(((Number)o).doubleValue()); }
	}

	public sealed partial class Integer : Number
	{
		private readonly int value;
		public Integer(int value) { this.value = value; }
		internal override object unbox() { return value; }
		/// <summary>
		/// Always a new object, whereas Java caches -128 to 127, so == on such results differs.
		/// </summary>
		public static Integer valueOf(int i) { return new Integer(i); }
		public static Integer valueOf(string s) { return new Integer(parseInt(s)); }
		public static int parseInt(string s)
		{
			if (s == null || !int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i))
				throw new NumberFormatException(s == null ? "null" : "For input string: \"" + s + "\"");
			return i;
		}
		public static string toString(int i) { return i.ToString(CultureInfo.InvariantCulture); }
		public override int intValue() { return value; }
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override int compareTo(object o) { return value.CompareTo(((Integer)o).value); }
		public override int hashCode() { return value; }
	}

	public sealed partial class Long : Number
	{
		private readonly long value;
		public Long(long value) { this.value = value; }
		internal override object unbox() { return value; }
		public static Long valueOf(long l) { return new Long(l); }
		public static Long valueOf(string s) { return new Long(parseLong(s)); }
		public static long parseLong(string s)
		{
			if (s == null || !long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l))
				throw new NumberFormatException("For input string: \"" + s + "\"");
			return l;
		}
		public override long longValue() { return value; }
		public override double doubleValue() { return value; }
		public override int compareTo(object o) { return value.CompareTo(((Long)o).value); }
		public override int hashCode() { return (int)(value ^ (long)((ulong)value >> 32)); }
	}

	public sealed partial class Float : Number
	{
		private readonly float value;
		public Float(float value) { this.value = value; }
		internal override object unbox() { return value; }
		public static Float valueOf(float f) { return new Float(f); }
		public static Float valueOf(string s) { return new Float((float)Double.parseDouble(s)); }
		public static string toString(float f) { return Double.format(f, f.ToString("R", CultureInfo.InvariantCulture)); }
		public override float floatValue() { return value; }
		public override double doubleValue() { return value; }
		public override int compareTo(object o) { return value.CompareTo(((Float)o).value); }
	}

	public sealed partial class Double : Number
	{
		private readonly double value;
		public Double(double value) { this.value = value; }
		internal override object unbox() { return value; }
		public static Double valueOf(double d) { return new Double(d); }
		public static Double valueOf(string s) { return new Double(parseDouble(s)); }
		public static double parseDouble(string s)
		{
			if (s == null) throw new NullPointerException();
			string t = String.instancehelper_trim(s).TrimEnd('d', 'D', 'f', 'F');
			// Hex strings such as 0x1p3, which Java accepts, fail here, while repeated suffixes
			// such as 1dd pass though Java rejects them.
			if (!double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
				throw new NumberFormatException("For input string: \"" + s + "\"");
			return d;
		}
		/// <summary>Java's Double.toString: "1.0", "0.25", "1.0E-5", "1.2345678E7".</summary>
		public static string toString(double d) { return format(d, d.ToString("R", CultureInfo.InvariantCulture)); }
		internal static string format(double d, string r)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsInfinity(d)) return d > 0 ? "Infinity" : "-Infinity";
			if (d == 0) return 1 / d < 0 ? "-0.0" : "0.0";
			double a = global::System.Math.Abs(d);
			if (a >= 1e-3 && a < 1e7)
			{
				if (r.Contains("E")) r = ((decimal)d).ToString(CultureInfo.InvariantCulture);
				return r.Contains(".") ? r : r + ".0";
			}
			string m = r.TrimStart('-');
			int x = 0, ePos = m.IndexOf('E');
			if (ePos >= 0) { x = int.Parse(m.Substring(ePos + 1), CultureInfo.InvariantCulture); m = m.Substring(0, ePos); }
			int point = m.IndexOf('.') < 0 ? m.Length : m.IndexOf('.');
			string digits = m.Replace(".", "");
			int lead = digits.Length - digits.TrimStart('0').Length;
			digits = digits.Substring(lead).TrimEnd('0');
			int exp = point - 1 - lead + x;
			return (d < 0 ? "-" : "") + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + exp;
		}
		public override double doubleValue() { return value; }
		/// <summary>
		/// NaN sorts lowest and 0.0 equals -0.0 under .NET's CompareTo, whereas Java sorts NaN
		/// highest and -0.0 below 0.0; Float does the same.
		/// </summary>
		public override int compareTo(object o) { return value.CompareTo(((Double)o).value); }
		public override string toString() { return toString(value); }
		public static implicit operator double(Double d) { return d.value; }
	}

	public sealed partial class Boolean : Object, Comparable
	{
		public static readonly Boolean TRUE = new Boolean(true);
		public static readonly Boolean FALSE = new Boolean(false);
		private readonly bool value;
		public Boolean(bool value) { this.value = value; }
		public static Boolean valueOf(bool b) { return b ? TRUE : FALSE; }
		public static Boolean valueOf(string s) { return valueOf(parseBoolean(s)); }
		public static bool parseBoolean(string s) { return s != null && s.Equals("true", global::System.StringComparison.OrdinalIgnoreCase); }
		public bool booleanValue() { return value; }
		public override bool equals(object o) { return o is Boolean b && b.value == value; }
		public override int hashCode() { return value ? 1231 : 1237; }
		public override string toString() { return value ? "true" : "false"; }
		public int compareTo(object o) { return value.CompareTo(((Boolean)o).value); }
	}

	public static partial class Math
	{
		public static double sqrt(double d) { return global::System.Math.Sqrt(d); }
		public static double pow(double a, double b) { return global::System.Math.Pow(a, b); }
	}
}
