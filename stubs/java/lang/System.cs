// Stand-in for java.lang.System, Runtime, Process and ProcessBuilder (run through System.Diagnostics.Process).
namespace java.lang
{
	public static partial class System
	{
		/// <summary>System.out and System.err write through Console.Out/Error as they are at call time.</summary>
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(() => global::System.Console.Out);
		public static readonly java.io.PrintStream err = new java.io.PrintStream(() => global::System.Console.Error);
		public static long currentTimeMillis() { return global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
		public static string getProperty(string key)
		{
			switch (key)
			{
				case "user.dir": return global::System.IO.Directory.GetCurrentDirectory();
				case "user.home": return global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.UserProfile);
				// Keeps .NET's trailing separator, such as /tmp/, where Java on Linux gives /tmp.
				case "java.io.tmpdir": return global::System.IO.Path.GetTempPath();
				case "file.separator": return global::System.IO.Path.DirectorySeparatorChar.ToString();
				case "line.separator": return global::System.Environment.NewLine;
				// Any system that is not Windows, macOS included, reports Linux, and Windows lacks
				// Java's version suffix.
				case "os.name": return global::System.OperatingSystem.IsWindows() ? "Windows" : "Linux";
				case "user.name": return global::System.Environment.UserName;
				// Other keys give null, including ones Java always sets, such as java.version.
				default: return null;
			}
		}
		public static void exit(int status) { Runtime.getRuntime().exit(status); }
	}

	public partial class Runtime : Object
	{
		private static readonly Runtime runtime = new Runtime();
		public static Runtime getRuntime() { return runtime; }
		public int availableProcessors() { return global::System.Environment.ProcessorCount; }
		public void exit(int status)
		{
			global::System.Console.Out.Flush();
			global::System.Console.Error.Flush();
			global::System.Environment.Exit(status);
		}
		public Process exec(string[] cmd) { return new ProcessBuilder(cmd).start(); }
	}

	public partial class ProcessBuilder : Object
	{
		private readonly java.util.List command;
		private bool redirect;
		private java.util.Map env;
		public ProcessBuilder(params string[] command) { this.command = java.util.Arrays.asList(command); }
		public ProcessBuilder redirectErrorStream(bool redirect) { this.redirect = redirect; return this; }
		public java.util.Map environment()
		{
			// One map per builder, filled from this process's environment; start() hands it to the child.
			if (env == null)
			{
				env = new java.util.HashMap();
				foreach (global::System.Collections.DictionaryEntry e in global::System.Environment.GetEnvironmentVariables()) env.put((string)e.Key, (string)e.Value);
			}
			return env;
		}
		public Process start()
		{
			var psi = new global::System.Diagnostics.ProcessStartInfo((string)command.get(0))
			{
				RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
			};
			for (int i = 1; i < command.size(); i++) psi.ArgumentList.Add((string)command.get(i));
			if (env != null)
			{
				psi.Environment.Clear();
				for (java.util.Iterator it = env.entrySet().iterator(); it.hasNext();) { var e = (java.util.Map.Entry)it.next(); psi.Environment[(string)e.getKey()] = (string)e.getValue(); }
			}
			try { return new Process(global::System.Diagnostics.Process.Start(psi), redirect); }
			catch (global::System.ComponentModel.Win32Exception e)
			{
				throw new java.io.IOException("Cannot run program \"" + command.get(0) + "\": " + e.Message);
			}
		}
	}

	public partial class Process : Object
	{
		private readonly global::System.Diagnostics.Process process;
		private readonly java.io.InputStream output, error;
		internal Process(global::System.Diagnostics.Process process, bool mergeError)
		{
			this.process = process;
			// The constructor reads all of stdout before returning, so start() blocks until the
			// child closes it, and stderr is appended after it rather than interleaved as in Java.
			if (mergeError)
			{
				// Both streams are read fully, so neither pipe can block the child.
				var both = new global::System.IO.MemoryStream();
				var errText = process.StandardError.ReadToEndAsync();
				process.StandardOutput.BaseStream.CopyTo(both);
				byte[] e = global::System.Text.Encoding.UTF8.GetBytes(errText.Result);
				both.Write(e, 0, e.Length);
				both.Position = 0;
				output = new java.io.InputStream(both);
				error = new java.io.InputStream(new global::System.IO.MemoryStream());
			}
			else
			{
				output = new java.io.InputStream(process.StandardOutput.BaseStream);
				var err = new global::System.IO.MemoryStream();
				var copy = process.StandardError.BaseStream.CopyToAsync(err);
				// Reading the error stream waits until the child has closed stderr, whereas Java
				// delivers its bytes as they arrive.
				error = new java.io.InputStream(new LazyStream(() => { copy.Wait(); err.Position = 0; return err; }));
			}
		}
		public java.io.InputStream getInputStream() { return output; }
		public java.io.InputStream getErrorStream() { return error; }
		public java.io.OutputStream getOutputStream() { return new java.io.OutputStream(process.StandardInput.BaseStream); }

		private sealed class LazyStream : global::System.IO.Stream
		{
			private readonly global::System.Func<global::System.IO.Stream> open;
			private global::System.IO.Stream inner;
			internal LazyStream(global::System.Func<global::System.IO.Stream> open) { this.open = open; }
			private global::System.IO.Stream S => inner ??= open();
			public override int Read(byte[] buffer, int offset, int count) { return S.Read(buffer, offset, count); }
			public override bool CanRead => true;
			public override bool CanSeek => false;
			public override bool CanWrite => false;
			public override long Length => S.Length;
			public override long Position { get => S.Position; set => S.Position = value; }
			public override void Flush() { }
			public override long Seek(long offset, global::System.IO.SeekOrigin origin) { throw new global::System.NotSupportedException(); }
			public override void SetLength(long value) { throw new global::System.NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new global::System.NotSupportedException(); }
		}
	}
}
