namespace edu.quaromex.lorsatix.utility
{
	/// <summary>
	/// A token's text and the byte range it came from. Tokens are equal, hashed and ordered by
	/// name alone, so a document's tokens find the dictionary's entries whatever their offsets.
	/// </summary>
	public class Token : java.lang.Object, java.lang.Comparable, java.io.Serializable.__Interface
	{
		private readonly string name_;
		private readonly int start_byte_;
		private readonly int end_byte_;

		public Token(string name, int start_byte, int end_byte)
		{
			this.name_ = name;
			this.start_byte_ = start_byte;
			this.end_byte_ = end_byte;
		}

		public virtual string name() { return name_; }

		public virtual int start_byte() { return start_byte_; }

		public virtual int end_byte() { return end_byte_; }

		public override bool equals(object o) { return o is Token t && string.Equals(name_, t.name_); }

		// Java's string hash, so HashMap order does not change from run to run.
		public override int hashCode() { return name_ == null ? 0 : java.lang.String.instancehelper_hashCode(name_); }

		public virtual int compareTo(object o) { return string.CompareOrdinal(name_, ((Token)o).name_); }

		public override string toString() { return name_; }
	}
}
