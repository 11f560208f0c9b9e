// Stand-in for java.util.ArrayList, Vector and AbstractList (with live subList views).
using java.lang;
using G = System.Collections.Generic;

namespace java.util
{
	public abstract partial class AbstractList : AbstractCollection, List
	{
		public abstract object get(int i);
		public virtual object set(int i, object o) { throw new UnsupportedOperationException(); }
		public virtual void add(int i, object o) { throw new UnsupportedOperationException(); }
		public virtual object remove(int i) { throw new UnsupportedOperationException(); }
		public override bool add(object o) { add(size(), o); return true; }
		public virtual int indexOf(object o) { for (int i = 0; i < size(); i++) if (Objects.equals(get(i), o)) return i; return -1; }
		public override bool contains(object o) { return indexOf(o) >= 0; }
		public override bool remove(object o) { int i = indexOf(o); if (i < 0) return false; remove(i); return true; }
		public virtual List subList(int from, int to)
		{
			if (from < 0 || to > size() || from > to) throw new IndexOutOfBoundsException("fromIndex: " + from + ", toIndex: " + to);
			// The view keeps no modification count, so changing the parent directly shifts the
			// view silently, where Java's sublists throw ConcurrentModificationException.
			return new SubList(this, from, to - from);
		}
		public override void clear() { for (int i = size() - 1; i >= 0; i--) remove(i); }
		public override Iterator iterator() { return new ListItr(this); }
		public override bool equals(object o)
		{
			if (!(o is List l) || l.size() != size()) return false;
			for (int i = 0; i < size(); i++) if (!Objects.equals(get(i), l.get(i))) return false;
			return true;
		}
		public override int hashCode() { int h = 1; for (int i = 0; i < size(); i++) h = 31 * h + Objects.hashCode(get(i)); return h; }

		/// <summary>
		/// No modification count is checked, so changing the list during iteration does not throw
		/// ConcurrentModificationException as Java's iterator does.
		/// </summary>
		private sealed class ListItr : Object, ListIterator
		{
			private readonly AbstractList list;
			private int cursor, last = -1;
			internal ListItr(AbstractList list) { this.list = list; }
			public bool hasNext() { return cursor < list.size(); }
			public object next()
			{
				if (cursor >= list.size()) throw new NoSuchElementException();
				last = cursor;
				return list.get(cursor++);
			}
			public void remove()
			{
				if (last < 0) throw new IllegalStateException();
				list.remove(last);
				cursor = last;
				last = -1;
			}
		}

		/// <summary>A live view of a range of its parent list.</summary>
		private sealed class SubList : AbstractList
		{
			private readonly AbstractList parent;
			private readonly int offset;
			private int count;
			internal SubList(AbstractList parent, int offset, int count) { this.parent = parent; this.offset = offset; this.count = count; }
			public override int size() { return count; }
			public override object get(int i) { check(i, count); return parent.get(offset + i); }
			public override object set(int i, object o) { check(i, count); return parent.set(offset + i, o); }
			public override void add(int i, object o) { check(i, count + 1); parent.add(offset + i, o); count++; }
			public override object remove(int i) { check(i, count); count--; return parent.remove(offset + i); }
			public override void clear() { parent.removeRange(offset, offset + count); count = 0; }
		}

		internal virtual void removeRange(int from, int to) { for (int i = to - 1; i >= from; i--) remove(i); }

		internal static void check(int i, int size)
		{
			if (i < 0 || i >= size) throw new IndexOutOfBoundsException("Index: " + i + ", Size: " + (size));
		}
	}

	public partial class ArrayList : AbstractList, RandomAccess
	{
		internal readonly G.List<object> items;
		public ArrayList() { items = new G.List<object>(); }
		/// <summary>
		/// A negative capacity raises .NET's ArgumentOutOfRangeException here, not Java's
		/// IllegalArgumentException.
		/// </summary>
		public ArrayList(int capacity) { items = new G.List<object>(capacity); }
		public ArrayList(Collection c) { items = new G.List<object>(c.toArray()); }
		internal ArrayList(G.List<object> items) { this.items = items; }
		public override int size() { lock (items) return items.Count; }
		public override object get(int i) { lock (items) { check(i, items.Count); return items[i]; } }
		public override object set(int i, object o) { lock (items) { check(i, items.Count); object old = items[i]; items[i] = o; return old; } }
		public override void add(int i, object o) { lock (items) { check(i, items.Count + 1); items.Insert(i, o); } }
		public override bool add(object o) { lock (items) items.Add(o); return true; }
		public override object remove(int i) { lock (items) { check(i, items.Count); object old = items[i]; items.RemoveAt(i); return old; } }
		public override void clear() { lock (items) items.Clear(); }
		public override object[] toArray() { lock (items) return items.ToArray(); }
		public override bool addAll(Collection c) { object[] a = c.toArray(); lock (items) items.AddRange(a); return a.Length > 0; }
		public override int indexOf(object o) { lock (items) { for (int i = 0; i < items.Count; i++) if (Objects.equals(items[i], o)) return i; return -1; } }
		internal override void removeRange(int from, int to) { lock (items) items.RemoveRange(from, to - from); }
	}

	public partial class Vector : ArrayList
	{
		public Vector() { }
		public Vector(int capacity) : base(capacity) { }
		public Vector(Collection c) : base(c) { }
	}
}
