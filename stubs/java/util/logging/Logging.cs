// Stand-in for java.util.logging: named loggers below one root; records at or above the
// effective level go to the root's handlers. The root starts with no handler, so nothing is
// logged until the program adds one (sdtext's -q option adds a FileHandler).
using java.lang;

namespace java.util.logging
{
	public partial class Level : Object
	{
		public static readonly Level OFF = new Level("OFF", int.MaxValue), SEVERE = new Level("SEVERE", 1000), WARNING = new Level("WARNING", 900),
			INFO = new Level("INFO", 800), ALL = new Level("ALL", int.MinValue);
		private readonly string name;
		private readonly int value;
		protected Level(string name, int value) { this.name = name; this.value = value; }
		public int intValue() { return value; }
		public override string toString() { return name; }
	}

	public partial class Logger : Object
	{
		private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<string, Logger> loggers = new global::System.Collections.Concurrent.ConcurrentDictionary<string, Logger>();
		private static readonly Logger root = new Logger("");
		private readonly string name;
		private Level level;
		private readonly global::System.Collections.Generic.List<Handler> handlers = new global::System.Collections.Generic.List<Handler>();
		protected Logger(string name) { this.name = name; }
		public static Logger getLogger(string name) { return name == "" ? root : loggers.GetOrAdd(name ?? "", n => new Logger(n)); }
		public void setLevel(Level l) { level = l; }
		public void addHandler(Handler h) { lock (handlers) handlers.Add(h); }
		public Handler[] getHandlers() { lock (handlers) return handlers.ToArray(); }
		private Level effective() { return level ?? root.level ?? Level.INFO; }
		public bool isLoggable(Level l) { Level e = effective(); return l.intValue() >= e.intValue() && e != Level.OFF; }
		public void log(Level l, string msg) { log(l, msg, (object[])null); }
		public void log(Level l, string msg, object param) { log(l, msg, new[] { param }); }
		public void log(Level l, string msg, object[] parameters)
		{
			if (!isLoggable(l)) return;
			if (parameters != null)
				for (int i = 0; i < parameters.Length; i++) msg = msg?.Replace("{" + i + "}", String.valueOf(parameters[i]));
			// Only the root's handlers are used, so a handler added to a named logger never
			// publishes, while Java also uses the logger's own handlers and its parents'.
			foreach (Handler h in root.getHandlers()) h.publish(l, name, msg);
		}
		public void severe(string msg) { log(Level.SEVERE, msg); }
		public void warning(string msg) { log(Level.WARNING, msg); }
		public void info(string msg) { log(Level.INFO, msg); }
	}

	public abstract partial class Handler : Object
	{
		private Formatter formatter = new SimpleFormatter();
		public Formatter getFormatter() { return formatter; }
		internal abstract void publish(Level level, string loggerName, string message);
	}

	public abstract partial class Formatter : Object
	{
		internal abstract string format(Level level, string loggerName, string message);
	}

	public partial class SimpleFormatter : Formatter
	{
		internal override string format(Level level, string loggerName, string message)
		{
			return global::System.DateTime.Now.ToString("MMM dd, yyyy h:mm:ss tt", global::System.Globalization.CultureInfo.InvariantCulture) + " " + loggerName + "\n" + level + ": " + message + "\n";
		}
	}

	/// <summary>Appends formatted records to a file.</summary>
	public partial class FileHandler : Handler
	{
		private readonly global::System.IO.StreamWriter writer;
		/// <summary>
		/// The pattern is used as a literal path, without Java's %h, %t, %g or %u expansion.
		/// Records go through SimpleFormatter, while Java's FileHandler defaults to XMLFormatter.
		/// </summary>
		public FileHandler(string pattern, bool append)
		{
			try { writer = new global::System.IO.StreamWriter(pattern, append) { AutoFlush = true }; }
			catch (global::System.Exception e) { throw new java.io.IOException(e.Message); }
		}
		internal override void publish(Level level, string loggerName, string message)
		{
			lock (writer) writer.Write(getFormatter().format(level, loggerName, message));
		}
	}
}
