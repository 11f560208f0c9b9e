// Stand-in for ikvm.runtime.Util, ikvm.lang.IterableEnumerator and ikvm.extensions.ExtensionMethods.
namespace ikvm.runtime
{
	public static class Util
	{
		/// <summary>
		/// A new Class is made on every call, whereas IKVM returns one shared Class per type.
		/// </summary>
		public static java.lang.Class getClassFromTypeHandle(global::System.RuntimeTypeHandle handle) { return new java.lang.Class(global::System.Type.GetTypeFromHandle(handle)); }
	}
}

namespace ikvm.lang
{
	/// <summary>Enumerates a java.lang.Iterable for foreach.</summary>
	public sealed class IterableEnumerator : global::System.Collections.IEnumerator
	{
		private readonly java.lang.Iterable source;
		private java.util.Iterator it;
		private object current;
		public IterableEnumerator(java.lang.Iterable source) { this.source = source; it = source.iterator(); }
		public object Current => current;
		public bool MoveNext() { if (!it.hasNext()) return false; current = it.next(); return true; }
		public void Reset() { it = source.iterator(); }
	}
}

namespace ikvm.extensions
{
	public static class ExtensionMethods
	{
		public static void printStackTrace(this global::System.Exception e) { java.lang.Throwable.instancehelper_printStackTrace(e); }
	}
}
