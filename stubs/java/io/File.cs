// Stand-in for java.io.File on System.IO.
using java.lang;
using IO = System.IO;

namespace java.io
{
	public partial class File : Object, Comparable
	{
		private readonly string path;
		public File(string path) { if (path == null) throw new NullPointerException(); this.path = path.Length > 1 ? path.TrimEnd('/') : path; }
		public File(string parent, string child) : this(parent == null ? child : IO.Path.Combine(parent, child)) { }
		public string getPath() { return path; }
		public string getName() { return IO.Path.GetFileName(path); }
		public string getAbsolutePath() { return IO.Path.GetFullPath(path); }
		public File getAbsoluteFile() { return new File(getAbsolutePath()); }
		/// <summary>
		/// Only makes the path absolute and does not resolve symbolic links, unlike Java's
		/// getCanonicalPath, which does.
		/// </summary>
		public string getCanonicalPath() { return IO.Path.GetFullPath(path); }
		public bool exists() { return IO.File.Exists(path) || IO.Directory.Exists(path); }
		public bool isDirectory() { return IO.Directory.Exists(path); }
		public bool delete()
		{
			try
			{
				if (IO.Directory.Exists(path)) { IO.Directory.Delete(path); return true; }
				if (IO.File.Exists(path)) { IO.File.Delete(path); return true; }
			}
			catch (global::System.Exception) { }
			return false;
		}
		private static readonly global::System.Collections.Generic.List<File> exitDeletes = new global::System.Collections.Generic.List<File>();
		public void deleteOnExit()
		{
			// Registered files are deleted when the process ends, the last registered first.
			lock (exitDeletes)
			{
				if (exitDeletes.Count == 0) global::System.AppDomain.CurrentDomain.ProcessExit += (s, e) => { lock (exitDeletes) for (int i = exitDeletes.Count - 1; i >= 0; i--) exitDeletes[i].delete(); };
				exitDeletes.Add(getAbsoluteFile());
			}
		}
		public bool createNewFile()
		{
			if (exists()) return false;
			try { IO.File.Create(path).Dispose(); return true; }
			catch (global::System.Exception e) { throw new IOException(e.Message); }
		}
		public File[] listFiles()
		{
			if (!isDirectory()) return null;
			string[] entries = IO.Directory.GetFileSystemEntries(path);
			global::System.Array.Sort(entries, global::System.StringComparer.Ordinal);
			return global::System.Array.ConvertAll(entries, e => new File(e));
		}
		/// <summary>
		/// No check on the prefix, while Java throws IllegalArgumentException for a prefix shorter
		/// than three characters; a null suffix gives ".tmp" as in Java.
		/// </summary>
		public static File createTempFile(string prefix, string suffix)
		{
			string p = IO.Path.Combine(IO.Path.GetTempPath(), prefix + global::System.Guid.NewGuid().ToString("N").Substring(0, 12) + (suffix ?? ".tmp"));
			IO.File.Create(p).Dispose();
			return new File(p);
		}
		public int compareTo(object o) { return string.CompareOrdinal(path, ((File)o).path); }
		public override bool equals(object o) { return o is File f && f.path == path; }
		public override int hashCode() { return String.instancehelper_hashCode(path) ^ 1234321; }
		public override string toString() { return path; }
	}

	public interface Serializable { public interface __Interface { } }
	public interface Closeable : AutoCloseable { }

	public partial class IOException : java.lang.Exception
	{
		public IOException(string message) : base(message) { }
		public IOException(string message, global::System.Exception cause) : base(message, cause) { }
	}
	public partial class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}
	public partial class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
	}

	/// <summary>Maps .NET I/O failures to the Java exceptions the callers catch.</summary>
	internal static class Io
	{
		internal static T run<T>(global::System.Func<T> f, string path)
		{
			try { return f(); }
			catch (IO.FileNotFoundException) { throw new FileNotFoundException(path + " (No such file or directory)"); }
			catch (IO.DirectoryNotFoundException) { throw new FileNotFoundException(path + " (No such file or directory)"); }
			catch (global::System.UnauthorizedAccessException) { throw new FileNotFoundException(path + " (Permission denied or is a directory)"); }
			catch (IO.IOException e) { throw new IOException(e.Message); }
		}
		internal static global::System.Text.Encoding encoding(string charset)
		{
			try
			{
				global::System.Text.Encoding e = charset == null ? null : global::System.Text.Encoding.GetEncoding(charset.Replace("UTF8", "UTF-8"));
				// Java writes UTF-8 without a byte order mark.
				return e == null || e is global::System.Text.UTF8Encoding ? new global::System.Text.UTF8Encoding(false) : e;
			}
			catch (global::System.ArgumentException) { throw new UnsupportedEncodingException(charset); }
		}
	}
}
