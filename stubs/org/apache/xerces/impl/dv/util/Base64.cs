// Stand-in for org.apache.xerces.impl.dv.util.Base64: encode/decode through System.Convert.
// As there, null gives null and text that is not Base64 decodes to null.
namespace org.apache.xerces.impl.dv.util
{
    public static class Base64
    {
        public static string encode(byte[] binaryData) => binaryData == null ? null : System.Convert.ToBase64String(binaryData);

        public static byte[] decode(string encoded)
        {
            if (encoded == null) return null;
            try { return System.Convert.FromBase64String(encoded); }
            catch (System.FormatException) { return null; }
        }
    }
}
