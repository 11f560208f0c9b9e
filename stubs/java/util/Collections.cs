// Stand-in for the java.util collection interfaces and their abstract bases. Collections are
// IEnumerable (callers foreach them) and print as Java does: [a, b] and {k=v}.
using java.lang;

namespace java.util
{
	public interface Iterator { bool hasNext(); object next(); void remove(); }
	public interface ListIterator : Iterator { }
	public interface Comparator { int compare(object a, object b); bool equals(object o); }
	public interface RandomAccess { }

	public interface Collection : Iterable, global::System.Collections.IEnumerable
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool remove(object o);
		bool addAll(Collection c);
		bool removeAll(Collection c);
		bool containsAll(Collection c);
		void clear();
		object[] toArray();
	}
	public interface List : Collection
	{
		object get(int i);
		object set(int i, object o);
		void add(int i, object o);
		object remove(int i);
		int indexOf(object o);
		List subList(int from, int to);
	}
	public interface Set : Collection { }

	public interface Map
	{
		int size();
		bool isEmpty();
		object get(object key);
		object put(object key, object value);
		object remove(object key);
		bool containsKey(object key);
		void putAll(Map m);
		void clear();
		Set keySet();
		Collection values();
		Set entrySet();

		public interface Entry { object getKey(); object getValue(); object setValue(object v); }
	}
	public interface SortedMap : Map
	{
	}

	public static partial class Objects
	{
		public static bool equals(object a, object b) { return a == b || (a != null && a.Equals(b)); }
		public static int hashCode(object o) { return o == null ? 0 : o.GetHashCode(); }
		/// <summary>Java's natural ordering: strings by UTF-16 code unit, Comparables by compareTo.</summary>
		internal static int compareNatural(object a, object b)
		{
			if (a is string s) return global::System.Math.Sign(string.CompareOrdinal(s, (string)b));
			if (a is Comparable c) return c.compareTo(b);
			if (a is global::System.IComparable ic) return ic.CompareTo(b);
			throw new global::System.InvalidCastException(a.GetType().FullName + " cannot be cast to java.lang.Comparable");
		}
		internal static global::System.Collections.Generic.IComparer<object> comparer(Comparator c)
		{
			return global::System.Collections.Generic.Comparer<object>.Create(c == null ? (global::System.Comparison<object>)compareNatural : c.compare);
		}
	}

	public partial class NoSuchElementException : RuntimeException
	{
		public NoSuchElementException() { }
	}

	public abstract partial class AbstractCollection : Object, Collection
	{
		public abstract int size();
		public abstract Iterator iterator();
		public virtual bool isEmpty() { return size() == 0; }
		public virtual bool contains(object o) { for (Iterator it = iterator(); it.hasNext();) if (Objects.equals(it.next(), o)) return true; return false; }
		public virtual bool add(object o) { throw new UnsupportedOperationException(); }
		public virtual bool remove(object o)
		{
			for (Iterator it = iterator(); it.hasNext();) if (Objects.equals(it.next(), o)) { it.remove(); return true; }
			return false;
		}
		public virtual bool addAll(Collection c) { bool changed = false; foreach (object o in c.toArray()) changed |= add(o); return changed; }
		public virtual bool removeAll(Collection c)
		{
			bool changed = false;
			for (Iterator it = iterator(); it.hasNext();) if (c.contains(it.next())) { it.remove(); changed = true; }
			return changed;
		}
		public virtual bool containsAll(Collection c) { foreach (object o in c) if (!contains(o)) return false; return true; }
		public virtual void clear() { for (Iterator it = iterator(); it.hasNext();) { it.next(); it.remove(); } }
		public virtual object[] toArray()
		{
			var l = new global::System.Collections.Generic.List<object>();
			for (Iterator it = iterator(); it.hasNext();) l.Add(it.next());
			return l.ToArray();
		}
		public virtual object[] toArray(object[] a)
		{
			object[] all = toArray();
			if (a.Length < all.Length) a = (object[])global::System.Array.CreateInstance(a.GetType().GetElementType(), all.Length);
			global::System.Array.Copy(all, a, all.Length);
			if (a.Length > all.Length) a[all.Length] = null;
			return a;
		}
		public global::System.Collections.IEnumerator GetEnumerator() { return new ikvm.lang.IterableEnumerator(this); }
		public override string toString()
		{
			var sb = new global::System.Text.StringBuilder("[");
			bool first = true;
			for (Iterator it = iterator(); it.hasNext(); first = false)
			{
				object o = it.next();
				sb.Append(first ? "" : ", ").Append(ReferenceEquals(o, this) ? "(this Collection)" : String.valueOf(o));
			}
			return sb.Append(']').ToString();
		}
	}

	public abstract partial class AbstractSet : AbstractCollection, Set
	{
		/// <summary>
		/// Java returns false when containsAll throws ClassCastException or NullPointerException;
		/// here such an exception propagates.
		/// </summary>
		public override bool equals(object o) { return o is Set s && s.size() == size() && containsAll(s); }
		public override int hashCode() { int h = 0; foreach (object o in this) h += Objects.hashCode(o); return h; }
	}

	public abstract partial class AbstractMap : Object, Map
	{
		public abstract Set entrySet();
		public virtual int size() { return entrySet().size(); }
		public virtual bool isEmpty() { return size() == 0; }
		public virtual object get(object key) { foreach (Map.Entry e in entrySet()) if (Objects.equals(e.getKey(), key)) return e.getValue(); return null; }
		public virtual object put(object key, object value) { throw new UnsupportedOperationException(); }
		public virtual object remove(object key) { throw new UnsupportedOperationException(); }
		public virtual bool containsKey(object key) { foreach (Map.Entry e in entrySet()) if (Objects.equals(e.getKey(), key)) return true; return false; }
		public virtual void putAll(Map m) { foreach (Map.Entry e in m.entrySet()) put(e.getKey(), e.getValue()); }
		public virtual void clear() { foreach (object k in keySet().toArray()) remove(k); }
		public virtual Set keySet() { return new KeyView(this); }
		/// <summary>
		/// values() is a snapshot copy here, so removing from it leaves the map unchanged, unlike
		/// Java's live view.
		/// </summary>
		public virtual Collection values() { ArrayList l = new ArrayList(); foreach (Map.Entry e in entrySet()) l.add(e.getValue()); return l; }
		public override bool equals(object o)
		{
			// Unlike Java's AbstractMap.equals, a ClassCastException or NullPointerException from
			// the other map propagates instead of giving false.
			if (!(o is Map m) || m.size() != size()) return false;
			foreach (Map.Entry e in entrySet()) if (!m.containsKey(e.getKey()) || !Objects.equals(m.get(e.getKey()), e.getValue())) return false;
			return true;
		}
		public override int hashCode() { int h = 0; foreach (object e in entrySet()) h += e.GetHashCode(); return h; }
		public override string toString()
		{
			var sb = new global::System.Text.StringBuilder("{");
			bool first = true;
			// A key or value that is this map itself is not printed as (this Map) here, unlike
			// Java.
			foreach (Map.Entry e in entrySet()) { sb.Append(first ? "" : ", ").Append(String.valueOf(e.getKey())).Append('=').Append(String.valueOf(e.getValue())); first = false; }
			return sb.Append('}').ToString();
		}

		/// <summary>The live key set of a map: removing a key removes its mapping.</summary>
		private sealed class KeyView : AbstractSet
		{
			private readonly Map map;
			internal KeyView(Map map) { this.map = map; }
			public override int size() { return map.size(); }
			public override bool contains(object o) { return map.containsKey(o); }
			public override bool remove(object o) { if (!map.containsKey(o)) return false; map.remove(o); return true; }
			public override Iterator iterator()
			{
				ArrayList keys = new ArrayList();
				foreach (Map.Entry e in map.entrySet()) keys.add(e.getKey());
				return new RemovingIterator(keys.iterator(), k => map.remove(k));
			}
		}
	}

	/// <summary>A map entry; setValue writes through to its map when it has one.</summary>
	public partial class SimpleEntry : Object, Map.Entry
	{
		private readonly object key;
		private object value;
		private readonly Map owner;
		internal SimpleEntry(object key, object value, Map owner) { this.key = key; this.value = value; this.owner = owner; }
		public object getKey() { return key; }
		public object getValue() { return value; }
		public object setValue(object v) { object old = value; value = v; owner?.put(key, v); return old; }
		public override bool equals(object o) { return o is Map.Entry e && Objects.equals(key, e.getKey()) && Objects.equals(value, e.getValue()); }
		public override int hashCode() { return Objects.hashCode(key) ^ Objects.hashCode(value); }
		public override string toString() { return String.valueOf(key) + "=" + String.valueOf(value); }
	}

	/// <summary>Iterates over a snapshot, handing each removal on to its owner.</summary>
	internal sealed class RemovingIterator : Object, Iterator
	{
		private readonly Iterator inner;
		private readonly global::System.Action<object> onRemove;
		private object last;
		internal RemovingIterator(Iterator inner, global::System.Action<object> onRemove) { this.inner = inner; this.onRemove = onRemove; }
		public bool hasNext() { return inner.hasNext(); }
		public object next() { return last = inner.next(); }
		/// <summary>
		/// remove() before next() or twice in a row does not throw IllegalStateException as Java's
		/// iterators do; it hands on the last item again, or null before any next().
		/// </summary>
		public void remove() { onRemove(last); }
	}
}
