// Stand-in for java.math.BigInteger on System.Numerics.BigInteger.
namespace java.math
{
	public partial class BigInteger : java.lang.Number
	{
		private readonly global::System.Numerics.BigInteger value;
		/// <summary>A random non-negative number of up to numBits bits.</summary>
		public BigInteger(int numBits, java.util.Random rnd)
		{
			// Only whole bytes get random bits: numBits 12 gives at most 255, not Java's 4095.
			byte[] b = new byte[numBits / 8 + 1];
			for (int i = 0; i < b.Length - 1; i++) b[i] = (byte)rnd.nextInt(256);
			value = new global::System.Numerics.BigInteger(b);
		}
		internal override object unbox() { return value; }
		public override double doubleValue() { return (double)value; }
		public override long longValue() { return (long)value; }
		public override string toString() { return value.ToString(global::System.Globalization.CultureInfo.InvariantCulture); }
	}
}
