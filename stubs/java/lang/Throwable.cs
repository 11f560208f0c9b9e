// Stand-in for java.lang.Throwable and the exceptions the callers throw or catch.
namespace java.lang
{
	public partial class Throwable : global::System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		public Throwable(string message, global::System.Exception cause) : base(message, cause) { }
		/// <summary>
		/// For a non-Java exception the message is its .NET ToString, which includes the stack
		/// trace, unlike Java's cause.toString().
		/// </summary>
		public Throwable(global::System.Exception cause) : base(cause?.ToString(), cause) { }
		/// <summary>
		/// .NET fills a missing message with a default text, so this is not null where Java's
		/// getMessage would be.
		/// </summary>
		public virtual string getMessage() { return Message; }
		public virtual void printStackTrace() { instancehelper_printStackTrace(this); }

		public static string instancehelper_getMessage(global::System.Exception e) { return e is Throwable t ? t.getMessage() : e.Message; }
		public static global::System.Exception instancehelper_getCause(global::System.Exception e) { return e.InnerException; }
		/// <summary>
		/// Does nothing, so suppressed exceptions are lost, whereas Java records them.
		/// </summary>
		public static void instancehelper_addSuppressed(global::System.Exception e, global::System.Exception other) { }
		public static void instancehelper_printStackTrace(global::System.Exception e)
		{
			// Prints no Caused by sections for the cause chain, unlike Java.
			System.err.println(instancehelper_toString(e));
			foreach (StackTraceElement el in instancehelper_getStackTrace(e)) System.err.println("\tat " + el);
		}
		public static string instancehelper_toString(global::System.Exception e)
		{
			string name = e is Throwable ? Object.instancehelper_getClass(e).getName() : e.GetType().FullName;
			string msg = instancehelper_getMessage(e);
			return msg == null ? name : name + ": " + msg;
		}
		public static StackTraceElement[] instancehelper_getStackTrace(global::System.Exception e)
		{
			return StackTraceElement.of(new global::System.Diagnostics.StackTrace(e, true), 0);
		}
		public override string ToString() { return instancehelper_toString(this); }
	}

	public sealed partial class StackTraceElement : Object
	{
		private readonly string className, methodName, fileName;
		private readonly int line;
		private StackTraceElement(global::System.Diagnostics.StackFrame f)
		{
			global::System.Reflection.MethodBase m = f.GetMethod();
			className = m?.DeclaringType?.FullName ?? "?";
			methodName = m?.Name ?? "?";
			fileName = f.GetFileName() == null ? null : global::System.IO.Path.GetFileName(f.GetFileName());
			line = f.GetFileLineNumber();
		}
		internal static StackTraceElement[] of(global::System.Diagnostics.StackTrace trace, int skip)
		{
			global::System.Diagnostics.StackFrame[] frames = trace.GetFrames() ?? new global::System.Diagnostics.StackFrame[0];
			StackTraceElement[] result = new StackTraceElement[global::System.Math.Max(0, frames.Length - skip)];
			for (int i = 0; i < result.Length; i++) result[i] = new StackTraceElement(frames[i + skip]);
			return result;
		}
		public string getFileName() { return fileName; }
		public string getMethodName() { return methodName; }
		public int getLineNumber() { return line; }
		public override string toString() { return className + "." + methodName + "(" + (fileName ?? "Unknown Source") + (line > 0 ? ":" + line : "") + ")"; }
	}

	public partial class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		public Exception(string message, global::System.Exception cause) : base(message, cause) { }
		public Exception(global::System.Exception cause) : base(cause) { }
	}
	public partial class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
		public RuntimeException(global::System.Exception cause) : base(cause) { }
	}
	public partial class InterruptedException : Exception
	{
		public InterruptedException() { }
	}
	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException() { }
		public NullPointerException(string message) : base(message) { }
	}
	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}
	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException() { }
		public IllegalStateException(string message) : base(message) { }
	}
	public partial class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
	}
	public partial class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException(string message) : base(message) { }
	}
	public partial class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException() { }
		public UnsupportedOperationException(string message) : base(message) { }
	}
}
