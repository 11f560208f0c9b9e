namespace edu.quaromex.lorsatix.utility
{
	/// <summary>
	/// Two values held together. Pairs order by a, then by b (Dictionary.getDictionary keeps them
	/// in a TreeSet), and print as "(a, b)".
	/// </summary>
	public class Pair : java.lang.Object, java.lang.Comparable, java.io.Serializable.__Interface
	{
		private readonly object a;
		private readonly object b;

		public Pair(object a, object b)
		{
			this.a = a;
			this.b = b;
		}

		public virtual object getA() { return a; }

		public virtual object getB() { return b; }

		public virtual int compareTo(object o)
		{
			Pair other = (Pair)o;
			int result = compare(a, other.a);
			return result != 0 ? result : compare(b, other.b);
		}

		private static int compare(object x, object y)
		{
			if (x is string s) return string.CompareOrdinal(s, (string)y);
			if (x is java.lang.Comparable c) return c.compareTo(y);
			return ((System.IComparable)x).CompareTo(y);
		}

		public override string toString() { return "(" + java.lang.String.valueOf(a) + ", " + java.lang.String.valueOf(b) + ")"; }
	}
}
