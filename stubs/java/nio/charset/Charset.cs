// Stand-in for java.nio.charset.Charset and StandardCharsets on System.Text.Encoding.
namespace java.nio.charset
{
	public partial class Charset : java.lang.Object
	{
		internal readonly global::System.Text.Encoding encoding;
		internal Charset(global::System.Text.Encoding encoding) { this.encoding = encoding; }
		public static Charset forName(string name) { return new Charset(java.io.Io.encoding(name)); }
		public string name() { return encoding.WebName.ToUpperInvariant(); }
		public override string toString() { return name(); }
	}

	public static partial class StandardCharsets
	{
		public static readonly Charset UTF_8 = new Charset(new global::System.Text.UTF8Encoding(false));
		public static readonly Charset US_ASCII = new Charset(global::System.Text.Encoding.ASCII);
		public static readonly Charset ISO_8859_1 = new Charset(global::System.Text.Encoding.Latin1);
	}
}
