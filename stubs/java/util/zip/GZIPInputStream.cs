// Stand-in for java.util.zip.GZIPInputStream on System.IO.Compression.
namespace java.util.zip
{
	public partial class GZIPInputStream : java.io.InputStream
	{
		/// <summary>
		/// Bad data throws only at the first read here, while Java's GZIPInputStream constructor
		/// already throws ZipException.
		/// </summary>
		public GZIPInputStream(java.io.InputStream input) : base(new global::System.IO.Compression.GZipStream(input.stream(), global::System.IO.Compression.CompressionMode.Decompress)) { }
		public override int read()
		{
			try { return base.read(); }
			catch (global::System.IO.InvalidDataException e) { throw new ZipException("Not in GZIP format: " + e.Message); }
		}
	}

	public partial class ZipException : java.io.IOException
	{
		public ZipException(string message) : base(message) { }
	}
}
