namespace org.apache.lucene.analysis
{
	/// <summary> This class converts alphabetic, numeric, and symbolic Unicode characters
	/// which are not in the first 127 ASCII characters (the "Basic Latin" Unicode
	/// block) into their ASCII equivalents, if one exists.
	/// 
	/// Characters from the following Unicode blocks are converted; however, only
	/// those characters with reasonable ASCII alternatives are converted:
	/// 
	/// <ul>
	/// <li>C1 Controls and Latin-1 Supplement: <a href="http://www.unicode.org/charts/PDF/U0080.pdf">http://www.unicode.org/charts/PDF/U0080.pdf</a></li>
	/// <li>Latin Extended-A: <a href="http://www.unicode.org/charts/PDF/U0100.pdf">http://www.unicode.org/charts/PDF/U0100.pdf</a></li>
	/// <li>Latin Extended-B: <a href="http://www.unicode.org/charts/PDF/U0180.pdf">http://www.unicode.org/charts/PDF/U0180.pdf</a></li>
	/// <li>Latin Extended Additional: <a href="http://www.unicode.org/charts/PDF/U1E00.pdf">http://www.unicode.org/charts/PDF/U1E00.pdf</a></li>
    /// <li>Latin Extended-C: <a href="http://www.unicode.org/charts/PDF/U2C60.pdf">http://www.unicode.org/charts/PDF/U2C60.pdf</a></li>
    /// <li>Latin Extended-D: <a href="http://www.unicode.org/charts/PDF/UA720.pdf">http://www.unicode.org/charts/PDF/UA720.pdf</a></li>
    /// <li>IPA Extensions: <a href="http://www.unicode.org/charts/PDF/U0250.pdf">http://www.unicode.org/charts/PDF/U0250.pdf</a></li>
	/// <li>Spacing Modifier Letters: <a href="http://www.unicode.org/charts/PDF/U02B0.pdf">http://www.unicode.org/charts/PDF/U02B0.pdf</a></li>
	/// <li>Combining Diacritical Marks: <a href="http://www.unicode.org/charts/PDF/U0300.pdf">http://www.unicode.org/charts/PDF/U0300.pdf</a></li>
	/// </ul>
	/// 
	/// See: <a href="http://en.wikipedia.org/wiki/Latin_characters_in_Unicode">http://en.wikipedia.org/wiki/Latin_characters_in_Unicode</a>
	/// 
	/// The set of character conversions supported by this class is a superset of
	/// those supported by Lucene's {@link ISOLatin1AccentFilter} which strips
	/// accents from Latin1 characters.  For example, 'á' will be replaced by
	/// 'a'.
	/// </summary>
    public sealed partial class ASCIIFoldingFilter:TokenFilter
    {
        /// <summary>
        /// Buffer that receives the folded characters of the current term. It starts at 512 chars
        /// and must be large enough for the folded result, which can be longer than the input when
        /// one character maps to several ASCII characters.
        /// </summary>
        private char[] output = new char[512];
        /// <summary>
        /// Number of valid characters written to output for the current term; characters past this
        /// index are leftovers from earlier terms and must not be read.
        /// </summary>
        private int outputPos;

        /// <summary>
        /// Term text attribute of the token stream, read for the input characters and written back
        /// with the folded result.
        /// </summary>
        private org.apache.lucene.analysis.tokenattributes.TermAttribute termAtt;
    }
}
