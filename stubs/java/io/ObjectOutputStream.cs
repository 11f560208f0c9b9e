// Stand-in for java.io.ObjectOutputStream: writeObject writes the object graph as text of its own,
// one record per object ("#n Type" and its fields, or its elements), references as "@n", each object
// once; transient ([NonSerialized]) fields are left out. Nothing reads it back.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace java.io
{
	public partial class ObjectOutputStream : OutputStream
	{
		private readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
		private readonly Dictionary<System.Type, List<FieldInfo>> fieldsOf = new Dictionary<System.Type, List<FieldInfo>>();

		public ObjectOutputStream(OutputStream output) : base(output.stream())
		{
			write(Encoding.UTF8.GetBytes("object graph 1\n"));
		}

		/// <summary>
		/// Any object is written, with no check for Serializable, whereas Java throws
		/// NotSerializableException for an object whose class does not implement it.
		/// </summary>
		public virtual void writeObject(object obj)
		{
			Queue<object> pending = new Queue<object>();
			StringBuilder text = new StringBuilder();
			try
			{
				text.Append("root ").Append(value(obj, pending)).Append('\n');
				while (pending.Count > 0)
				{
					record(pending.Dequeue(), text, pending);
				}
			}
			catch (System.Exception e) when (!(e is IOException))
			{
				throw new IOException("writeObject: " + e.Message, e);
			}
			write(Encoding.UTF8.GetBytes(text.ToString()));
		}

		private void record(object o, StringBuilder text, Queue<object> pending)
		{
			System.Type t = o.GetType();
			text.Append('#').Append(ids[o]).Append(' ').Append(t.ToString());
			if (o is byte[] bytes)
			{
				text.Append(" base64 ").Append(System.Convert.ToBase64String(bytes));
			}
			else if (o is System.Array || (isFramework(t) && o is System.Collections.IEnumerable))
			{
				foreach (object element in (System.Collections.IEnumerable)o)
				{
					text.Append("\n  ").Append(value(element, pending));
				}
			}
			else if (isFramework(t))
			{
				text.Append(' ').Append(quote(o.ToString()));
			}
			else
			{
				text.Append(fields(o, pending, "\n  "));
			}
			text.Append('\n');
		}

		/// <summary>A value written in place: null, a number, a quoted string, a struct's fields, or a reference.</summary>
		private string value(object o, Queue<object> pending)
		{
			if (o == null) return "null";
			if (o is string s) return quote(s);
			System.Type t = o.GetType();
			if (t.IsPrimitive || t.IsEnum || o is decimal) return System.Convert.ToString(o, CultureInfo.InvariantCulture);
			if (t.IsValueType) return "{" + fields(o, pending, " ") + " }";
			if (o is System.Delegate || o is System.Reflection.MemberInfo) return "<" + t + ">";
			if (!ids.TryGetValue(o, out int id))
			{
				ids[o] = id = ids.Count + 1;
				pending.Enqueue(o);
			}
			return "@" + id;
		}

		private string fields(object o, Queue<object> pending, string separator)
		{
			System.Type t = o.GetType();
			if (!fieldsOf.TryGetValue(t, out List<FieldInfo> list))
			{
				fieldsOf[t] = list = new List<FieldInfo>();
				for (System.Type c = t; c != null && c != typeof(object); c = c.BaseType)
				{
					foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (!f.IsNotSerialized && !f.FieldType.IsPointer && !f.FieldType.IsByRefLike) list.Add(f);
					}
				}
			}
			StringBuilder text = new StringBuilder();
			foreach (FieldInfo f in list)
			{
				text.Append(separator).Append(f.Name).Append(" = ").Append(value(f.GetValue(o), pending));
			}
			return text.ToString();
		}

		private static bool isFramework(System.Type t)
		{
			string name = t.Assembly.GetName().Name;
			return name == "mscorlib" || name == "netstandard" || name.StartsWith("System", System.StringComparison.Ordinal) || name.StartsWith("Microsoft", System.StringComparison.Ordinal);
		}

		private static string quote(string s)
		{
			return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r") + "\"";
		}
	}
}
