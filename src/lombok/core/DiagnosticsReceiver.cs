namespace lombok.core
{
	public interface DiagnosticsReceiver
	{
		/// <summary>
		/// Shared console receiver; declared on the interface so any caller can reach it without an
		/// instance.
		/// </summary>
		public static readonly global::lombok.core.DiagnosticsReceiver CONSOLE;
		
		void addWarning(string str);
		
		void addError(string str);
		
        /// <summary>
        /// Java-hidden mirror pointing at the same CONSOLE instance.
        /// </summary>
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            public static readonly global::lombok.core.DiagnosticsReceiver CONSOLE = DiagnosticsReceiver.CONSOLE;
        }
	}
}
