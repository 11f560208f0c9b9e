namespace edu.quaromex.lorsatix.utility
{
	/// <summary>
	/// Builds a fingerprinter, matcher or tokenizer from its class name, simple or full. A
	/// parameter after a space ("MinimumLengthTokenizer 3") goes to the class's string
	/// constructor; without one the no-argument constructor is used. An unknown name throws
	/// a RuntimeException naming it.
	/// </summary>
	public class ObjectBuilder : java.lang.Object
	{
		private static readonly string[] packages = { "fingerprinter", "matcher", "tokenizers" };

		public static object buildObject(string name)
		{
			string trimmed = name == null ? "" : java.lang.String.instancehelper_trim(name);
			int space = trimmed.IndexOf(' ');
			string className = space < 0 ? trimmed : trimmed.Substring(0, space);
			string parameter = space < 0 ? null : java.lang.String.instancehelper_trim(trimmed.Substring(space + 1));
			className = className.Substring(className.LastIndexOf('.') + 1);
			foreach (string package in packages)
			{
				System.Type type = typeof(ObjectBuilder).Assembly.GetType("edu.quaromex.lorsatix." + package + "." + className);
				if (type == null || type.IsAbstract) continue;
				System.Reflection.ConstructorInfo constructor = parameter == null
					? type.GetConstructor(System.Type.EmptyTypes)
					: type.GetConstructor(new[] { typeof(string) });
				if (constructor == null) break;
				try
				{
					return constructor.Invoke(parameter == null ? null : new object[] { parameter });
				}
				catch (System.Reflection.TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			ExceptionHandler.handleExceptionThrow(new java.lang.Exception("ObjectBuilder: cannot build " + name));
			return null;
		}
	}
}
