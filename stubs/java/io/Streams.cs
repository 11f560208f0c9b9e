// Stand-in for java.io's byte streams, readers, writers and PrintStream, over System.IO streams.
using java.lang;
using IO = System.IO;

namespace java.io
{
	public partial class InputStream : Object, Closeable
	{
		private readonly IO.Stream inner;
		public InputStream(IO.Stream inner) { this.inner = inner; }
		internal virtual IO.Stream stream() { return inner; }
		public virtual int read() { return stream().ReadByte(); }
		public virtual void close() { stream()?.Dispose(); }
	}

	public partial class FileInputStream : InputStream
	{
		public FileInputStream(string name) : base(Io.run(() => (IO.Stream)IO.File.OpenRead(name), name)) { }
		public FileInputStream(File file) : this(file.getPath()) { }
	}

	public partial class ByteArrayInputStream : InputStream
	{
		public ByteArrayInputStream(byte[] b) : base(new IO.MemoryStream(b, false)) { }
	}

	public partial class OutputStream : Object, Closeable
	{
		private readonly IO.Stream inner;
		protected OutputStream() { }
		public OutputStream(IO.Stream inner) { this.inner = inner; }
		internal virtual IO.Stream stream() { return inner; }
		public virtual void write(byte[] b) { write(b, 0, b.Length); }
		public virtual void write(byte[] b, int off, int len) { stream().Write(b, off, len); }
		public virtual void flush() { stream().Flush(); }
		public virtual void close() { IO.Stream s = stream(); if (s != null) { try { s.Flush(); } catch (global::System.Exception) { } s.Dispose(); } }
	}

	public partial class FileOutputStream : OutputStream
	{
		public FileOutputStream(string name) : this(name, false) { }
		public FileOutputStream(string name, bool append) : base(Io.run(() => (IO.Stream)new IO.FileStream(name, append ? IO.FileMode.Append : IO.FileMode.Create, IO.FileAccess.Write), name)) { }
		public FileOutputStream(File file) : this(file.getPath(), false) { }
		public FileOutputStream(File file, bool append) : this(file.getPath(), append) { }
	}

	public partial class ByteArrayOutputStream : OutputStream
	{
		private readonly IO.MemoryStream buffer;
		public ByteArrayOutputStream() : this(new IO.MemoryStream()) { }
		private ByteArrayOutputStream(IO.MemoryStream m) : base(m) { buffer = m; }
		public virtual byte[] toByteArray() { return buffer.ToArray(); }
		public override string toString() { return global::System.Text.Encoding.UTF8.GetString(buffer.ToArray()); }
		public override void close() { }
	}

	public abstract partial class Reader : Object, Closeable
	{
		internal abstract IO.TextReader reader();
		public virtual int read() { return reader().Read(); }
		public virtual void close() { reader().Dispose(); }
	}

	public partial class InputStreamReader : Reader
	{
		private readonly IO.TextReader inner;
		public InputStreamReader(InputStream input, string charset) { inner = new IO.StreamReader(input.stream(), Io.encoding(charset), false); }
		public InputStreamReader(InputStream input, java.nio.charset.Charset charset) { inner = new IO.StreamReader(input.stream(), charset.encoding, false); }
		internal override IO.TextReader reader() { return inner; }
	}

	public partial class BufferedReader : Reader
	{
		private readonly Reader inner;
		public BufferedReader(Reader inner) { this.inner = inner; }
		internal override IO.TextReader reader() { return inner.reader(); }
		/// <summary>A line ends at \n, \r or \r\n, as Java's readLine.</summary>
		public virtual string readLine() { return reader().ReadLine(); }
	}

	public abstract partial class Writer : Object, Closeable
	{
		internal abstract IO.TextWriter writer();
		public virtual void write(string s) { writer().Write(s); }
		public virtual void flush() { writer().Flush(); }
		public virtual void close() { writer().Dispose(); }
	}

	public partial class OutputStreamWriter : Writer
	{
		private readonly IO.TextWriter inner;
		public OutputStreamWriter(OutputStream output) : this(output, (string)null) { }
		public OutputStreamWriter(OutputStream output, string charset) { inner = new IO.StreamWriter(output.stream(), Io.encoding(charset)) { NewLine = "\n" }; }
		public OutputStreamWriter(OutputStream output, java.nio.charset.Charset charset) { inner = new IO.StreamWriter(output.stream(), charset.encoding) { NewLine = "\n" }; }
		internal override IO.TextWriter writer() { return inner; }
	}

	public partial class FileWriter : OutputStreamWriter
	{
		public FileWriter(string name, bool append) : base(new FileOutputStream(name, append)) { }
		public FileWriter(File file) : base(new FileOutputStream(file)) { }
	}

	public partial class BufferedWriter : Writer
	{
		private readonly Writer inner;
		public BufferedWriter(Writer inner) { this.inner = inner; }
		internal override IO.TextWriter writer() { return inner.writer(); }
		public virtual void newLine() { writer().Write(global::System.Environment.NewLine); }
	}

	/// <summary>Prints as Java does: numbers and booleans in Java's form, objects through toString.</summary>
	public partial class PrintStream : OutputStream
	{
		private readonly global::System.Func<IO.TextWriter> target;
		public PrintStream(global::System.Func<IO.TextWriter> target) { this.target = target; }
		public virtual void print(object o) { target().Write(String.valueOf(o)); }
		public virtual void print(string s) { target().Write(s ?? "null"); }
		/// <summary>
		/// Lines always end with \n here, while Java's PrintStream writes the line.separator
		/// property, which is \r\n on Windows.
		/// </summary>
		public virtual void println() { target().Write('\n'); }
		// One write a line, so lines printed from several threads do not run into each other.
		public virtual void println(object o) { target().Write(String.valueOf(o) + "\n"); }
		public virtual void println(string s) { target().Write((s ?? "null") + "\n"); }
		public virtual PrintStream format(string fmt, params object[] args) { target().Write(String.format(fmt, args)); return this; }
		public override void write(byte[] b, int off, int len) { target().Write(global::System.Text.Encoding.UTF8.GetString(b, off, len)); }
		public override void flush() { target().Flush(); }
		/// <summary>
		/// Only flushes and leaves the target writer open, unlike Java's close, which also closes
		/// the underlying stream.
		/// </summary>
		public override void close() { target().Flush(); }
	}

	public partial class PrintWriter : Writer
	{
		private readonly IO.TextWriter inner;
		public PrintWriter(Writer w) { inner = w.writer(); }
		internal override IO.TextWriter writer() { return inner; }
		public virtual void print(string s) { inner.Write(s ?? "null"); }
		/// <summary>
		/// Always writes \n, while Java's PrintWriter.println uses the line.separator property.
		/// </summary>
		public virtual void println() { inner.Write('\n'); }
		public virtual void println(string s) { print(s); println(); }
	}
}
