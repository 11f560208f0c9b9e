// Stand-in for javax.swing.UIManager: the look-and-feel defaults table (starts empty).
namespace javax.swing
{
	public class UIManager : java.lang.Object
	{
		private static readonly System.Collections.Generic.Dictionary<object, object> defaults = new System.Collections.Generic.Dictionary<object, object>();

		public static object get(object key) { lock (defaults) return defaults.TryGetValue(key, out object v) ? v : null; }

		/// <summary>
		/// A null value is stored here, while Java's UIManager removes the key instead.
		/// </summary>
		public static object put(object key, object value)
		{
			lock (defaults) { object old = get(key); defaults[key] = value; return old; }
		}
	}
}
