// Stand-in for java.nio.charset.Charset and StandardCharsets on System.Text.Encoding.
namespace java.nio.charset
{
	public partial class Charset : java.lang.Object
	{
		internal readonly global::System.Text.Encoding encoding;
		internal Charset(global::System.Text.Encoding encoding) { this.encoding = encoding; }
		public string name() { return encoding.WebName.ToUpperInvariant(); }
		public override string toString() { return name(); }
	}

	public static partial class StandardCharsets
	{
		public static readonly Charset UTF_8 = new Charset(new global::System.Text.UTF8Encoding(false));
	}
}
