// Stand-in for IKVM.Runtime.ByteCodeHelper: Java's numeric conversions.
namespace IKVM.Runtime
{
	public static partial class ByteCodeHelper
	{
		/// <summary>Java's double to int: NaN is 0, values beyond the range saturate.</summary>
		public static int d2i(double d) { return double.IsNaN(d) ? 0 : d >= int.MaxValue ? int.MaxValue : d <= int.MinValue ? int.MinValue : (int)d; }
	}
}
