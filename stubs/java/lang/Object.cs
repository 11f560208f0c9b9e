// Stand-in for java.lang.Object and java.lang.Class (the Java class library is not served here).
namespace java.lang
{
	public partial class Object
	{
		public virtual string toString() { return instancehelper_getClass(this).getName() + "@" + global::System.Convert.ToString(hashCode(), 16); }
		public virtual bool equals(object o) { return ReferenceEquals(this, o); }
		public virtual int hashCode() { return global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return toString(); }
		public override bool Equals(object o) { return equals(o); }
		public override int GetHashCode() { return hashCode(); }

		/// <summary>
		/// Each call builds a new Class, so two results are equal but, unlike Java, never the same
		/// reference.
		/// </summary>
		public Class getClass() { return new Class(GetType()); }
		public static Class instancehelper_getClass(object o) { return new Class(o.GetType()); }
		public static bool instancehelper_equals(object o, object other) { return o.Equals(other); }
		public static string instancehelper_toString(object o) { return String.valueOf(o); }
	}

	public partial class Class : Object
	{
		private readonly global::System.Type type;
		public Class(global::System.Type type) { this.type = type; }
		public global::System.Type getType() { return type; }
		public string getName() { return type.FullName.Replace('+', '$'); }
		public string getSimpleName() { return type.Name; }
		public override bool equals(object o) { return o is Class c && c.type == type; }
		public override int hashCode() { return type.GetHashCode(); }
		public override string toString() { return "class " + getName(); }
	}

	public interface Iterable { java.util.Iterator iterator(); }
	public interface Comparable { int compareTo(object o); }
	public interface Runnable { void run(); }
	public interface Cloneable { }
	public interface AutoCloseable : global::System.IDisposable
	{
		void close();
		void global::System.IDisposable.Dispose() { close(); }
	}
}

namespace java.lang.annotation
{
	public interface Annotation { }
}

namespace java.lang
{
	public partial class Class
	{
		public static explicit operator Class(global::System.Type type) { return new Class(type); }
		/// <summary>Reads a resource embedded in the class's assembly, named without its leading slash.</summary>
		public java.io.InputStream getResourceAsStream(string name)
		{
			// Java resolves a name without a leading slash against the class's package; here the
			// name is looked up as given.
			global::System.IO.Stream s = type.Assembly.GetManifestResourceStream(name.TrimStart('/'));
			return s == null ? null : new java.io.InputStream(s);
		}
	}
}
