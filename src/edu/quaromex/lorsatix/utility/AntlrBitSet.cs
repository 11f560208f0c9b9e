namespace edu.quaromex.lorsatix.utility
{
	/// <summary>
	/// A growable set of bit positions. As bytes, bit n lies in byte n/8 at bit n%8, least
	/// significant first; as text, the set positions are joined by commas ("3,10,17").
	/// </summary>
	public class AntlrBitSet : java.lang.Object
	{
		private byte[] bits;

		public AntlrBitSet(int nbits)
		{
			this.bits = new byte[(System.Math.Max(nbits, 0) + 7) / 8];
		}

		public AntlrBitSet(byte[] bytes)
		{
			this.bits = (byte[])bytes.Clone();
		}

		// Called before each bit set is built from bytes; this form needs no preparation.
		public static void asi()
		{
		}

		// A position past the end grows the set.
		public virtual void add(int el)
		{
			if (el / 8 >= bits.Length)
			{
				System.Array.Resize(ref bits, el / 8 + 1);
			}
			bits[el / 8] |= (byte)(1 << (el % 8));
		}

		public virtual int size()
		{
			return bits.Length * 8;
		}

		public virtual int degree()
		{
			int count = 0;
			foreach (byte b in bits)
			{
				count += System.Numerics.BitOperations.PopCount(b);
			}
			return count;
		}

		public virtual void andInPlace(AntlrBitSet other)
		{
			for (int i = 0; i < bits.Length; i++)
			{
				bits[i] &= i < other.bits.Length ? other.bits[i] : (byte)0;
			}
		}

		public virtual byte[] toBytes()
		{
			return (byte[])bits.Clone();
		}

		public override string toString()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (int n = 0; n < bits.Length * 8; n++)
			{
				if ((bits[n / 8] & (1 << (n % 8))) != 0)
				{
					text.Append(text.Length > 0 ? "," : "").Append(n);
				}
			}
			return text.ToString();
		}
	}
}
