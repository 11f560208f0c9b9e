// Stand-in for java.lang.Enum: the constant's name as toString, declaration order, and valueOf by constant name.
namespace java.lang
{
	[global::System.Serializable]
	public abstract partial class Enum : Object, Comparable
	{
		private readonly string nameValue;
		private readonly int ordinalValue;
		protected Enum(string name, int ordinal) { nameValue = name; ordinalValue = ordinal; }
		public override string toString() { return nameValue; }
		public int compareTo(object o) { return ordinalValue - ((Enum)o).ordinalValue; }
		/// <summary>
		/// Searches every static Enum field of the type, whereas Java searches only the declared
		/// constants.
		/// </summary>
		public static Enum valueOf(Class c, string name)
		{
			if (name == null) throw new NullPointerException("Name is null");
			const global::System.Reflection.BindingFlags all = global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic;
			foreach (var f in c.getType().GetFields(all))
				if (f.GetValue(null) is Enum e && e.nameValue == name) return e;
			throw new IllegalArgumentException("No enum constant " + c.getName() + "." + name);
		}
	}
}
