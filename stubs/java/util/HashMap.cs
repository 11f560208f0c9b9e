// Stand-in for java.util.HashMap, LinkedHashMap, TreeMap, HashSet, LinkedHashSet and TreeSet.
// Keys are compared with equals/hashCode (routed through Equals/GetHashCode) or, sorted, with
// compareTo or the map's Comparator.
using java.lang;
using System.Linq;
using G = System.Collections.Generic;

namespace java.util
{
	public partial class HashMap : AbstractMap, Cloneable
	{
		private static readonly object NullKey = new object();
		/// <summary>
		/// OrderedDictionary iterates in insertion order, so HashMap here already orders like
		/// LinkedHashMap, which Java's HashMap does not promise.
		/// </summary>
		private readonly G.OrderedDictionary<object, object> map = new G.OrderedDictionary<object, object>();
		public HashMap() { }
		private static object wrap(object k) { return k ?? NullKey; }
		private static object unwrap(object k) { return k == NullKey ? null : k; }
		public override int size() { return map.Count; }
		public override object get(object key) { return map.TryGetValue(wrap(key), out object v) ? v : null; }
		public override bool containsKey(object key) { return map.ContainsKey(wrap(key)); }
		public override object put(object key, object value)
		{
			map.TryGetValue(wrap(key), out object old);
			map[wrap(key)] = value;
			return old;
		}
		public override object remove(object key)
		{
			if (!map.Remove(wrap(key), out object old)) return null;
			return old;
		}
		public override void clear() { map.Clear(); }
		public override Collection values() { return new ArrayList(map.Values.ToList()); }
		public override Set entrySet() { return new EntryView(this, map.Select(kv => (Map.Entry)new SimpleEntry(unwrap(kv.Key), kv.Value, this)).ToList()); }
	}

	public partial class LinkedHashMap : HashMap
	{
		public LinkedHashMap() { }
	}

	public partial class TreeMap : AbstractMap, SortedMap
	{
		private readonly Comparator cmp;
		private readonly G.SortedDictionary<object, object> map;
		public TreeMap() : this((Comparator)null) { }
		public TreeMap(Comparator comparator) { cmp = comparator; map = new G.SortedDictionary<object, object>(Objects.comparer(comparator)); }
		public override int size() { return map.Count; }
		/// <summary>
		/// A null key always throws here, even with a Comparator that accepts null, which Java's
		/// TreeMap allows.
		/// </summary>
		public override object get(object key) { if (key == null) throw new NullPointerException(); return map.TryGetValue(key, out object v) ? v : null; }
		public override bool containsKey(object key) { if (key == null) throw new NullPointerException(); return map.ContainsKey(key); }
		public override object put(object key, object value)
		{
			if (key == null) throw new NullPointerException();
			map.TryGetValue(key, out object old);
			map[key] = value;
			return old;
		}
		/// <summary>
		/// A null key returns null here, where Java's TreeMap with natural ordering throws
		/// NullPointerException.
		/// </summary>
		public override object remove(object key) { if (key == null || !map.TryGetValue(key, out object old)) return null; map.Remove(key); return old; }
		public override void clear() { map.Clear(); }
		public override Collection values() { return new ArrayList(map.Values.ToList()); }
		public override Set entrySet() { return new EntryView(this, map.Select(kv => (Map.Entry)new SimpleEntry(kv.Key, kv.Value, this)).ToList()); }
	}

	/// <summary>The entry set of a map, a snapshot whose removals reach the map.</summary>
	internal sealed class EntryView : AbstractSet
	{
		private readonly Map map;
		private readonly G.List<Map.Entry> entries;
		internal EntryView(Map map, G.List<Map.Entry> entries) { this.map = map; this.entries = entries; }
		public override int size() { return entries.Count; }
		public override Iterator iterator()
		{
			return new RemovingIterator(new ArrayList(entries.Cast<object>().ToList()).iterator(), e => map.remove(((Map.Entry)e).getKey()));
		}
	}

	public partial class HashSet : AbstractSet, Cloneable
	{
		internal readonly Map map;
		public HashSet() : this(new HashMap()) { }
		internal HashSet(Map map) { this.map = map; }
		public override int size() { return map.size(); }
		public override bool contains(object o) { return map.containsKey(o); }
		public override bool add(object o) { if (map.containsKey(o)) return false; map.put(o, Boolean.TRUE); return true; }
		public override bool remove(object o) { if (!map.containsKey(o)) return false; map.remove(o); return true; }
		public override void clear() { map.clear(); }
		public override Iterator iterator() { return map.keySet().iterator(); }
	}

	public partial class LinkedHashSet : HashSet
	{
		public LinkedHashSet() { }
	}

	public partial class TreeSet : HashSet
	{
		/// <summary>
		/// TreeSet derives from HashSet here, so it passes as a HashSet, unlike Java.
		/// </summary>
		public TreeSet() : base(new TreeMap()) { }
	}
}
