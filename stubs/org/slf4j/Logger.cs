// Stand-in for org.slf4j: hands each record on to the java.util.logging stand-in, with the {}
// placeholders filled in order.
namespace org.slf4j
{
	public interface Logger
	{
		void info(string msg, params object[] args);
		void error(string msg, params object[] args);
	}

	public static partial class LoggerFactory
	{
		public static Logger getLogger(java.lang.Class c) { return new JulLogger(java.util.logging.Logger.getLogger(c.getName())); }
		public static Logger getLogger(global::System.Type type) { return getLogger(new java.lang.Class(type)); }

		private sealed class JulLogger : java.lang.Object, Logger
		{
			private readonly java.util.logging.Logger jul;
			internal JulLogger(java.util.logging.Logger jul) { this.jul = jul; }
			private void log(java.util.logging.Level level, string msg, object[] args)
			{
				if (!jul.isLoggable(level)) return;
				var sb = new global::System.Text.StringBuilder();
				int arg = 0;
				for (int i = 0; i < msg.Length; i++)
				{
					if (msg[i] == '{' && i + 1 < msg.Length && msg[i + 1] == '}' && arg < args.Length) { sb.Append(java.lang.String.valueOf(args[arg++])); i++; }
					else sb.Append(msg[i]);
				}
				// Only the exception's toString is appended, while SLF4J passes the throwable on
				// so that its stack trace is logged.
				if (arg < args.Length && args[arg] is global::System.Exception e) sb.Append('\n').Append(java.lang.Throwable.instancehelper_toString(e));
				jul.log(level, sb.ToString());
			}
			public void info(string msg, params object[] args) { log(java.util.logging.Level.INFO, msg, args); }
			public void error(string msg, params object[] args) { log(java.util.logging.Level.SEVERE, msg, args); }
		}
	}
}
