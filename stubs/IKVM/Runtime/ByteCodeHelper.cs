// Stand-in for IKVM.Runtime.ByteCodeHelper: Java's numeric conversions and exception mapping.
namespace IKVM.Runtime
{
	public static partial class ByteCodeHelper
	{
		public enum MapFlags { None = 0, NoRemapping = 1, Unused = 2 }
		/// <summary>Java's double to int: NaN is 0, values beyond the range saturate.</summary>
		public static int d2i(double d) { return double.IsNaN(d) ? 0 : d >= int.MaxValue ? int.MaxValue : d <= int.MinValue ? int.MinValue : (int)d; }
		public static T MapException<T>(global::System.Exception e, MapFlags flags) where T : global::System.Exception { return e as T; }
	}
}
