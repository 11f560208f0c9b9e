// Stand-in for java.lang.String's methods on global::System.String, and java.lang.StringBuilder/StringBuffer.
using global::System.Globalization;

namespace java.lang
{
	public static partial class String
	{
		public static string valueOf(object o)
		{
			switch (o)
			{
				case null: return "null";
				case string s: return s;
				case bool b: return b ? "true" : "false";
				case double d: return Double.toString(d);
				case float f: return Float.toString(f);
				case char c: return c.ToString();
				case char[] cs: return new string(cs);
				default: return global::System.Convert.ToString(o, CultureInfo.InvariantCulture);
			}
		}
		public static string valueOf(int i) { return i.ToString(CultureInfo.InvariantCulture); }
		public static string valueOf(long l) { return l.ToString(CultureInfo.InvariantCulture); }
		public static string valueOf(double d) { return Double.toString(d); }
		public static string valueOf(bool b) { return b ? "true" : "false"; }

		public static string format(string fmt, params object[] args) { return Formatter.format(fmt, args); }

		public static int instancehelper_length(string s) { return s.Length; }
		/// <summary>
		/// Java's trim strips every character up to U+0020; this removes only the listed ones, so
		/// for example U+0001 stays.
		/// </summary>
		public static string instancehelper_trim(string s) { return s.Trim(' ', '\t', '\n', '\r', '\f', '\v', '\0'); }
		public static bool instancehelper_equals(string s, object o) { return o is string t && s == t; }
		public static bool instancehelper_equalsIgnoreCase(string s, string t) { return t != null && string.Equals(s, t, global::System.StringComparison.OrdinalIgnoreCase); }
		public static int instancehelper_compareTo(string s, string t) { return string.CompareOrdinal(s, t); }
		public static bool instancehelper_contains(string s, object t) { return s.Contains(t.ToString()); }
		public static string instancehelper_toLowerCase(string s) { return s.ToLowerInvariant(); }
		/// <summary>
		/// The locale is ignored, and both overloads use invariant rules where Java applies the
		/// given or default locale.
		/// </summary>
		public static string instancehelper_toLowerCase(string s, java.util.Locale l) { return s.ToLowerInvariant(); }
		public static string instancehelper_toUpperCase(string s) { return s.ToUpperInvariant(); }
		public static string instancehelper_replaceAll(string s, string regex, string replacement) { return java.util.regex.Pattern.compile(regex).matcher(s).replaceAll(replacement); }
		public static string[] instancehelper_split(string s, string regex) { return java.util.regex.Pattern.compile(regex).split(s); }
		/// <summary>
		/// The limit is ignored, unlike Java, where it caps the number of pieces and keeps trailing
		/// empty strings.
		/// </summary>
		public static string[] instancehelper_split(string s, string regex, int limit) { return java.util.regex.Pattern.compile(regex).split(s); }
		public static byte[] instancehelper_getBytes(string s) { return global::System.Text.Encoding.UTF8.GetBytes(s); }
		public static byte[] instancehelper_getBytes(string s, string charset) { return global::System.Text.Encoding.GetEncoding(charset).GetBytes(s); }
		public static int instancehelper_hashCode(string s) { int h = 0; foreach (char c in s) h = 31 * h + c; return h; }
	}

	/// <summary>java.util.Formatter's conversions that the callers use: %s %d %f %n with flags, width and precision.</summary>
	internal static class Formatter
	{
		private static readonly global::System.Text.RegularExpressions.Regex Spec = new global::System.Text.RegularExpressions.Regex(@"%(\d+\$)?([-#+ 0,(]*)(\d+)?(\.\d+)?([a-zA-Z%])");

		internal static string format(string fmt, object[] args)
		{
			int next = 0;
			return Spec.Replace(fmt, m =>
			{
				char conv = m.Groups[5].Value[0];
				if (conv == 'n') return global::System.Environment.NewLine;
				if (conv == '%') return "%";
				object arg = m.Groups[1].Success ? args[int.Parse(m.Groups[1].Value.TrimEnd('$')) - 1] : args[next++];
				// The space, ( and # flags are accepted but ignored, where Java pads with a space,
				// brackets negatives or uses the alternate form.
				string flags = m.Groups[2].Value;
				int precision = m.Groups[4].Success ? int.Parse(m.Groups[4].Value.Substring(1)) : -1;
				string text;
				switch (char.ToLowerInvariant(conv))
				{
					case 'd':
						long l = global::System.Convert.ToInt64(unbox(arg), CultureInfo.InvariantCulture);
						text = flags.Contains(",") ? l.ToString("#,0", CultureInfo.InvariantCulture) : l.ToString(CultureInfo.InvariantCulture);
						break;
					case 'f':
						double d = global::System.Convert.ToDouble(unbox(arg), CultureInfo.InvariantCulture);
						text = d.ToString((flags.Contains(",") ? "#,0." : "0.") + new string('0', precision < 0 ? 6 : precision), CultureInfo.InvariantCulture);
						if (precision == 0) text = text.TrimEnd('.');
						break;
					case 'e':
						text = global::System.Convert.ToDouble(unbox(arg), CultureInfo.InvariantCulture).ToString((precision < 0 ? "0.000000" : "0." + new string('0', precision)) + "e+00", CultureInfo.InvariantCulture);
						break;
					// Every other conversion, %x and %b included, prints String.valueOf of the
					// argument, so %x of 255 gives 255 where Java gives ff.
					default:
						text = String.valueOf(arg);
						if (precision >= 0 && text.Length > precision) text = text.Substring(0, precision);
						break;
				}
				if (flags.Contains("+") && (conv == 'd' || conv == 'f') && !text.StartsWith("-")) text = "+" + text;
				if (char.IsUpper(conv)) text = text.ToUpperInvariant();
				if (m.Groups[3].Success)
				{
					int width = int.Parse(m.Groups[3].Value);
					text = flags.Contains("-") ? text.PadRight(width) : flags.Contains("0") && conv != 's' ? zeroPad(text, width) : text.PadLeft(width);
				}
				return text;
			});
		}

		private static string zeroPad(string text, int width)
		{
			bool neg = text.StartsWith("-");
			string digits = neg ? text.Substring(1) : text;
			return (neg ? "-" : "") + digits.PadLeft(width - (neg ? 1 : 0), '0');
		}

		private static object unbox(object o) { return o is Number n ? n.unbox() : o; }
	}

	public partial class StringBuilder : Object
	{
		private readonly global::System.Text.StringBuilder sb;
		public StringBuilder() { sb = new global::System.Text.StringBuilder(); }
		public StringBuilder(string s) { sb = new global::System.Text.StringBuilder(s); }
		public StringBuilder append(object o) { sb.Append(String.valueOf(o)); return this; }
		public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuilder append(char c) { sb.Append(c); return this; }
		public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
		public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
		public StringBuilder append(double d) { sb.Append(String.valueOf(d)); return this; }
		public StringBuilder append(bool b) { sb.Append(String.valueOf(b)); return this; }
		public int length() { return sb.Length; }
		public void setLength(int n) { sb.Length = n; }
		public StringBuilder deleteCharAt(int i) { sb.Remove(i, 1); return this; }
		public StringBuilder delete(int start, int end) { sb.Remove(start, global::System.Math.Min(end, sb.Length) - start); return this; }
		public void setCharAt(int i, char c) { sb[i] = c; }
		public int lastIndexOf(string s) { return sb.ToString().LastIndexOf(s, global::System.StringComparison.Ordinal); }
		public string substring(int start, int end) { return sb.ToString(start, end - start); }
		public override string toString() { return sb.ToString(); }
	}

	public partial class StringBuffer : StringBuilder
	{
		/// <summary>
		/// No method takes a lock here, unlike Java's synchronized StringBuffer.
		/// </summary>
		public StringBuffer() { }
		public new StringBuffer append(object o) { base.append(o); return this; }
		public new StringBuffer append(string s) { base.append(s); return this; }
		public new StringBuffer append(int i) { base.append(i); return this; }
	}

	public sealed partial class Character : Object, Comparable
	{
		private readonly char value;
		public Character(char value) { this.value = value; }
		public static Character valueOf(char c) { return new Character(c); }
		public char charValue() { return value; }
		public override bool equals(object o) { return o is Character c && c.value == value; }
		public override int hashCode() { return value; }
		public override string toString() { return value.ToString(); }
		public int compareTo(object o) { return value - ((Character)o).value; }
		public static int charCount(int codePoint) { return codePoint >= 0x10000 ? 2 : 1; }
		/// <summary>
		/// Follows .NET, which counts U+0085 as white space but not U+001C to U+001F; Java does the
		/// opposite for both.
		/// </summary>
		public static bool isWhitespace(char c) { return char.IsWhiteSpace(c) && c != '\u00a0' && c != '\u2007' && c != '\u202f'; }
		public static bool isWhitespace(int c) { return c < 0x10000 && isWhitespace((char)c); }
	}

	/// <summary>IKVM's view of a String or other char sequence.</summary>
	public partial struct CharSequence
	{
		private readonly object value;
		private CharSequence(object value) { this.value = value; }
		public static CharSequence Cast(object o) { return new CharSequence(o); }
		public override string ToString() { return String.valueOf(value); }
	}
}
