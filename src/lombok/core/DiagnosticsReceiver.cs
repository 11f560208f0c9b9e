/*
 * Defines a sink for warning and error messages and a shared CONSOLE receiver that prints each
 * message as one line on standard error, prefixed with "Warning: " or "Error: ". The nested
 * __Fields class exposes the same CONSOLE object for code that reads interface constants through a
 * class.
 */
namespace lombok.core
{
	public interface DiagnosticsReceiver
	{
		/// <summary>
		/// Every caller that uses CONSOLE shares this single ConsoleReceiver instance, which keeps
		/// no state between calls.
		/// </summary>
		public static readonly global::lombok.core.DiagnosticsReceiver CONSOLE = new ConsoleReceiver();
		
		void addWarning(string str);
		
		void addError(string str);
		
        /// <summary>
        /// Writes each warning and error as one line to standard error.
        /// </summary>
        private sealed class ConsoleReceiver : global::java.lang.Object, global::lombok.core.DiagnosticsReceiver
        {
            public void addWarning(string str)
            {
                global::java.lang.System.err.println("Warning: " + str);
            }

            public void addError(string str)
            {
                global::java.lang.System.err.println("Error: " + str);
            }
        }

        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            public static readonly global::lombok.core.DiagnosticsReceiver CONSOLE = DiagnosticsReceiver.CONSOLE;
        }
	}
}
