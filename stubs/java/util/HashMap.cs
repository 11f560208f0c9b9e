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
		private readonly G.OrderedDictionary<object, object> map = new G.OrderedDictionary<object, object>();
		public HashMap() { }
		public HashMap(int capacity) { }
		public HashMap(int capacity, float loadFactor) { }
		public HashMap(Map m) { putAll(m); }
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
		public override bool containsValue(object value) { return map.Values.Any(v => Objects.equals(v, value)); }
		public override Collection values() { return new ArrayList(map.Values.ToList()); }
		public override Set entrySet() { return new EntryView(this, map.Select(kv => (Map.Entry)new SimpleEntry(unwrap(kv.Key), kv.Value, this)).ToList()); }
		public virtual object clone() { return new HashMap(this); }
	}

	public partial class LinkedHashMap : HashMap
	{
		public LinkedHashMap() { }
		public LinkedHashMap(int capacity) { }
		public LinkedHashMap(Map m) : base(m) { }
	}

	public partial class Hashtable : HashMap
	{
		public Hashtable() { }
	}

	public partial class TreeMap : AbstractMap, SortedMap
	{
		private readonly Comparator cmp;
		private readonly G.SortedDictionary<object, object> map;
		public TreeMap() : this((Comparator)null) { }
		public TreeMap(Comparator comparator) { cmp = comparator; map = new G.SortedDictionary<object, object>(Objects.comparer(comparator)); }
		public TreeMap(Map m) : this((Comparator)null) { putAll(m); }
		public override int size() { return map.Count; }
		public override object get(object key) { if (key == null) throw new NullPointerException(); return map.TryGetValue(key, out object v) ? v : null; }
		public override bool containsKey(object key) { if (key == null) throw new NullPointerException(); return map.ContainsKey(key); }
		public override object put(object key, object value)
		{
			if (key == null) throw new NullPointerException();
			map.TryGetValue(key, out object old);
			map[key] = value;
			return old;
		}
		public override object remove(object key) { if (key == null || !map.TryGetValue(key, out object old)) return null; map.Remove(key); return old; }
		public override void clear() { map.Clear(); }
		public override Collection values() { return new ArrayList(map.Values.ToList()); }
		public override Set entrySet() { return new EntryView(this, map.Select(kv => (Map.Entry)new SimpleEntry(kv.Key, kv.Value, this)).ToList()); }
		public virtual Comparator comparator() { return cmp; }
		public virtual object firstKey() { if (map.Count == 0) throw new NoSuchElementException(); return map.Keys.First(); }
		public virtual object lastKey() { if (map.Count == 0) throw new NoSuchElementException(); return map.Keys.Last(); }
		public virtual SortedMap headMap(object toKey) { return range(k => map.Comparer.Compare(k, toKey) < 0); }
		public virtual SortedMap tailMap(object fromKey) { return range(k => map.Comparer.Compare(k, fromKey) >= 0); }
		public virtual Map.Entry firstEntry() { return map.Count == 0 ? null : new SimpleEntry(map.First().Key, map.First().Value, null); }
		public virtual Map.Entry lastEntry() { return map.Count == 0 ? null : new SimpleEntry(map.Last().Key, map.Last().Value, null); }
		private TreeMap range(global::System.Func<object, bool> keep)
		{
			TreeMap t = new TreeMap(cmp);
			foreach (var kv in map) if (keep(kv.Key)) t.map[kv.Key] = kv.Value;
			return t;
		}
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
		public HashSet(int capacity) : this(new HashMap()) { }
		public HashSet(Collection c) : this(new HashMap()) { addAll(c); }
		internal HashSet(Map map) { this.map = map; }
		public override int size() { return map.size(); }
		public override bool contains(object o) { return map.containsKey(o); }
		public override bool add(object o) { if (map.containsKey(o)) return false; map.put(o, Boolean.TRUE); return true; }
		public override bool remove(object o) { if (!map.containsKey(o)) return false; map.remove(o); return true; }
		public override void clear() { map.clear(); }
		public override Iterator iterator() { return map.keySet().iterator(); }
		public virtual object clone() { return new HashSet(this); }
	}

	public partial class LinkedHashSet : HashSet
	{
		public LinkedHashSet() { }
		public LinkedHashSet(Collection c) : base(c) { }
	}

	public partial class TreeSet : HashSet, SortedSet
	{
		public TreeSet() : base(new TreeMap()) { }
		public TreeSet(Comparator c) : base(new TreeMap(c)) { }
		public TreeSet(Collection c) : base(new TreeMap()) { addAll(c); }
		public virtual object first() { return ((TreeMap)map).firstKey(); }
		public virtual object last() { return ((TreeMap)map).lastKey(); }
	}
}
