// Stand-in for java.util's Collections, Arrays, Random, Properties, Date and Locale.
using java.lang;
using G = System.Collections.Generic;

namespace java.util
{
	public static partial class Collections
	{
		public static List synchronizedList(List list) { return new SynchronizedList(list); }
		public static SortedMap synchronizedSortedMap(SortedMap map) { return new SynchronizedSortedMap(map); }
		public static Map synchronizedMap(Map map) { return new SynchronizedSortedMap(map); }
		public static List singletonList(object o) { ArrayList l = new ArrayList(); l.add(o); return l; }
		public static bool addAll(Collection c, params object[] items) { bool changed = false; foreach (object o in items) changed |= c.add(o); return changed; }
		public static void sort(List list) { sort(list, null); }
		public static void sort(List list, Comparator c)
		{
			object[] a = list.toArray();
			Arrays.sort(a, c);
			for (int i = 0; i < a.Length; i++) list.set(i, a[i]);
		}
		public static void shuffle(List list) { shuffle(list, new Random()); }
		public static void shuffle(List list, Random rnd)
		{
			object[] a = list.toArray();
			for (int i = a.Length; i > 1; i--) { int j = rnd.nextInt(i); object t = a[i - 1]; a[i - 1] = a[j]; a[j] = t; }
			for (int i = 0; i < a.Length; i++) list.set(i, a[i]);
		}

		/// <summary>Each call locks on the wrapper itself, so a caller that locks it while iterating excludes the others.</summary>
		private sealed class SynchronizedList : AbstractList
		{
			private readonly List list;
			internal SynchronizedList(List list) { this.list = list; }
			public override int size() { lock (this) return list.size(); }
			public override object get(int i) { lock (this) return list.get(i); }
			public override object set(int i, object o) { lock (this) return list.set(i, o); }
			public override void add(int i, object o) { lock (this) list.add(i, o); }
			public override bool add(object o) { lock (this) return list.add(o); }
			public override object remove(int i) { lock (this) return list.remove(i); }
			public override bool remove(object o) { lock (this) return list.remove(o); }
			public override bool addAll(Collection c) { lock (this) return list.addAll(c); }
			public override void clear() { lock (this) list.clear(); }
			public override object[] toArray() { lock (this) return list.toArray(); }
			public override bool contains(object o) { lock (this) return list.contains(o); }
			public override int indexOf(object o) { lock (this) return list.indexOf(o); }
			public override Iterator iterator() { return list.iterator(); }
			public override string toString() { lock (this) return list.ToString(); }
		}

		private sealed class SynchronizedSortedMap : AbstractMap, SortedMap
		{
			private readonly Map map;
			internal SynchronizedSortedMap(Map map) { this.map = map; }
			public override int size() { lock (this) return map.size(); }
			public override object get(object k) { lock (this) return map.get(k); }
			public override object put(object k, object v) { lock (this) return map.put(k, v); }
			public override object remove(object k) { lock (this) return map.remove(k); }
			public override bool containsKey(object k) { lock (this) return map.containsKey(k); }
			public override void clear() { lock (this) map.clear(); }
			public override Collection values() { lock (this) return map.values(); }
			public override Set entrySet() { lock (this) return map.entrySet(); }
			public override Set keySet() { lock (this) return map.keySet(); }
			public override string toString() { lock (this) return map.ToString(); }
		}
	}

	public static partial class Arrays
	{
		public static string toString(object[] a)
		{
			if (a == null) return "null";
			return "[" + string.Join(", ", global::System.Array.ConvertAll(a, String.valueOf)) + "]";
		}
		/// <summary>
		/// Copies the array into a growable ArrayList, unlike Java's fixed-size list backed by the
		/// array: add and remove work here, and set does not reach the array.
		/// </summary>
		public static List asList(params object[] a) { return new ArrayList(new G.List<object>(a)); }
		/// <summary>A stable sort, as Java's object sort is.</summary>
		public static void sort(object[] a, Comparator c)
		{
			var cmp = Objects.comparer(c);
			object[] sorted = global::System.Linq.Enumerable.ToArray(global::System.Linq.Enumerable.OrderBy(a, x => x, cmp));
			global::System.Array.Copy(sorted, a, a.Length);
		}
	}

	/// <summary>The linear congruential generator that java.util.Random documents, so a seed repeats its sequence.</summary>
	public partial class Random : Object
	{
		private long seed;
		private static long uniquifier = 8682522807148012L;
		public Random() : this(global::System.Threading.Interlocked.Add(ref uniquifier, 181783497276652981L) ^ global::System.Diagnostics.Stopwatch.GetTimestamp()) { }
		public Random(long seed) { setSeed(seed); }
		public virtual void setSeed(long s) { lock (this) { seed = (s ^ 0x5DEECE66DL) & ((1L << 48) - 1); } }
		protected virtual int next(int bits)
		{
			lock (this)
			{
				seed = (seed * 0x5DEECE66DL + 0xBL) & ((1L << 48) - 1);
				return (int)((ulong)seed >> (48 - bits));
			}
		}
		public virtual int nextInt(int bound)
		{
			if (bound <= 0) throw new IllegalArgumentException("bound must be positive");
			if ((bound & -bound) == bound) return (int)((bound * (long)next(31)) >> 31);
			int bits, val;
			do { bits = next(31); val = bits % bound; } while (bits - val + (bound - 1) < 0);
			return val;
		}
		public virtual double nextDouble() { return (((long)next(26) << 27) + next(27)) * (1.0 / (1L << 53)); }
	}

	public partial class Properties : HashMap
	{
		/// <summary>
		/// A value that is not a string fails the cast here, where Java's getProperty returns null.
		/// </summary>
		public virtual string getProperty(string key) { return (string)get(key); }
		/// <summary>Reads key=value (or key: value) lines; # and ! start comments.</summary>
		public virtual void load(java.io.InputStream input)
		{
			var reader = new global::System.IO.StreamReader(input.stream(), global::System.Text.Encoding.Latin1);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line[0] == '#' || line[0] == '!') continue;
				// Only = and : separate here; Java also splits on whitespace and handles backslash
				// escapes and line continuations, so "key value" here becomes one key with an
				// empty value.
				int sep = line.IndexOfAny(new[] { '=', ':' });
				if (sep < 0) { put(line, ""); continue; }
				// Trailing spaces of the value are trimmed too, which Java keeps.
				put(line.Substring(0, sep).Trim(), line.Substring(sep + 1).Trim());
			}
		}
	}

	public partial class Date : Object, Comparable
	{
		private readonly long millis;
		public Date() : this(global::System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()) { }
		public Date(long millis) { this.millis = millis; }
		public int compareTo(object o) { return millis.CompareTo(((Date)o).millis); }
		public override bool equals(object o) { return o is Date d && d.millis == millis; }
		public override int hashCode() { return (int)(millis ^ (millis >> 32)); }
		/// <summary>Java's form: "EEE MMM dd HH:mm:ss zzz yyyy".</summary>
		public override string toString()
		{
			var t = global::System.DateTimeOffset.FromUnixTimeMilliseconds(millis).ToLocalTime();
			// Any zone whose base offset is zero prints UTC, and every other prints its standard
			// name even in daylight time, where Java prints the current short zone name such as
			// GMT or BST.
			string zone = global::System.TimeZoneInfo.Local.Id == "Etc/UTC" || global::System.TimeZoneInfo.Local.BaseUtcOffset == global::System.TimeSpan.Zero ? "UTC" : global::System.TimeZoneInfo.Local.StandardName;
			return t.ToString("ddd MMM dd HH:mm:ss ", global::System.Globalization.CultureInfo.InvariantCulture) + zone + t.ToString(" yyyy", global::System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public sealed partial class Locale : Object
	{
		public static readonly Locale ENGLISH = new Locale("en");
		private readonly string tag;
		private Locale(string tag) { this.tag = tag; }
		public override string toString() { return tag; }
	}
}
