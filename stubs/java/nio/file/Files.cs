// Stand-in for java.nio.file (Path, Paths, Files, FileSystems and the option types) on System.IO.
using java.lang;
using IO = System.IO;

namespace java.nio.file
{
	public interface Path { string toString(); java.io.File toFile(); }
	public interface OpenOption { }
	public enum LinkOption { NOFOLLOW_LINKS }
	public sealed partial class StandardOpenOption : Object, OpenOption
	{
		public static readonly StandardOpenOption APPEND = new StandardOpenOption();
	}

	internal sealed partial class FsPath : Object, Path
	{
		private readonly string path;
		internal FsPath(string path) { this.path = path; }
		public java.io.File toFile() { return new java.io.File(path); }
		public override bool equals(object o) { return o is FsPath p && p.path == path; }
		public override int hashCode() { return path.GetHashCode(); }
		public override string toString() { return path; }
	}

	public static partial class Paths
	{
		/// <summary>Joins the parts; a path with a NUL character is invalid, as in Java.</summary>
		public static Path @get(string first, params string[] more)
		{
			string p = first;
			// Path.Combine drops everything before a rooted part, so get("a", "/b") gives /b,
			// where Java gives a/b.
			foreach (string m in more) p = IO.Path.Combine(p, m);
			if (p.IndexOf('\0') >= 0) throw new InvalidPathException(p, "Nul character not allowed");
			return new FsPath(p);
		}
	}

	public partial class FileSystem : Object
	{
		public Path getPath(string first, params string[] more) { return Paths.@get(first, more); }
	}

	public static partial class FileSystems
	{
		private static readonly FileSystem fs = new FileSystem();
		public static FileSystem getDefault() { return fs; }
	}

	public static partial class Files
	{
		/// <summary>
		/// Link options are ignored here, unlike Java, where NOFOLLOW_LINKS tests a link itself
		/// rather than its target.
		/// </summary>
		public static bool exists(Path p, params LinkOption[] options) { return p.toFile().exists(); }
		public static bool isDirectory(Path p, params LinkOption[] options) { return p.toFile().isDirectory(); }
		public static Path createDirectory(Path p, params attribute.FileAttribute[] attrs)
		{
			if (p.toFile().exists()) throw new FileAlreadyExistsException(p.ToString());
			// Directory.CreateDirectory also makes missing parents, where Java's createDirectory
			// throws NoSuchFileException instead.
			try { IO.Directory.CreateDirectory(p.ToString()); }
			catch (IO.IOException e) { throw new java.io.IOException(e.Message); }
			return p;
		}
		public static java.util.List readAllLines(Path p) { return readAllLines(p, charset.StandardCharsets.UTF_8); }
		public static java.util.List readAllLines(Path p, charset.Charset cs)
		{
			java.util.ArrayList lines = new java.util.ArrayList();
			java.io.BufferedReader r = newBufferedReader(p, cs);
			try { string line; while ((line = r.readLine()) != null) lines.add(line); }
			finally { r.close(); }
			return lines;
		}
		public static java.io.BufferedReader newBufferedReader(Path p, charset.Charset cs) { return new java.io.BufferedReader(new java.io.InputStreamReader(new java.io.FileInputStream(p.toFile()), cs)); }
		public static java.io.BufferedWriter newBufferedWriter(Path p, charset.Charset cs, params OpenOption[] options)
		{
			bool append = global::System.Array.IndexOf(options, StandardOpenOption.APPEND) >= 0;
			if (append && !p.toFile().exists()) throw new NoSuchFileException(p.ToString());
			return new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(p.toFile(), append), cs));
		}
	}

	public partial class InvalidPathException : IllegalArgumentException
	{
		public InvalidPathException(string input, string reason) : base(reason + ": " + input) { }
	}
	public partial class FileSystemException : java.io.IOException
	{
		public FileSystemException(string file) : base(file) { }
	}
	public partial class FileAlreadyExistsException : FileSystemException
	{
		public FileAlreadyExistsException(string file) : base(file) { }
	}
	public partial class NoSuchFileException : FileSystemException
	{
		public NoSuchFileException(string file) : base(file) { }
	}
}

namespace java.nio.file.attribute
{
	public interface FileAttribute { }
}
