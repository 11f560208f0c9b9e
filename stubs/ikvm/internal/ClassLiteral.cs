// Stand-in for ikvm.internal's ClassLiteral and Serialization helpers.
namespace ikvm.@internal
{
	public static class ClassLiteral<T>
	{
		/// <summary>
		/// A new Class is made on every read, whereas IKVM gives the same Class object for a type
		/// each time.
		/// </summary>
		public static java.lang.Class Value => new java.lang.Class(typeof(T));
	}

	/// <summary>.NET serialization hooks of Java-serializable classes: the instance fields by name.</summary>
	public static class Serialization
	{
		private const global::System.Reflection.BindingFlags Fields = global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;
		public static void writeObject(object o, global::System.Runtime.Serialization.SerializationInfo info)
		{
			for (global::System.Type t = o.GetType(); t != null && t != typeof(java.lang.Object); t = t.BaseType)
				foreach (var f in t.GetFields(Fields | global::System.Reflection.BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized) info.AddValue(t.Name + "." + f.Name, f.GetValue(o));
		}
		public static void readObject(object o, global::System.Runtime.Serialization.SerializationInfo info)
		{
			for (global::System.Type t = o.GetType(); t != null && t != typeof(java.lang.Object); t = t.BaseType)
				foreach (var f in t.GetFields(Fields | global::System.Reflection.BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly) f.SetValue(o, info.GetValue(t.Name + "." + f.Name, f.FieldType));
		}
	}
}
