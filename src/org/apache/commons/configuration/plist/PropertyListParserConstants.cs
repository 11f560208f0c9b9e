/*
 * Lists the integer token kinds and lexical states of a property list parser, plus tokenImage for
 * showing tokens as text. Token kinds and lexical states are separate numbering spaces, so EOF and
 * DEFAULT both being 0 is not a clash. The nested __Fields class repeats every value for code that
 * reads interface constants through a class.
 */
namespace org.apache.commons.configuration.plist
{
	public interface PropertyListParserConstants
	{
		public const int EOF = 0;
		/// <summary>
		/// Token kinds are not contiguous: kinds 1 through 8 and 10 have no name here, so a token
		/// kind cannot be assumed to fall in a dense named range.
		/// </summary>
		public const int SINGLE_LINE_COMMENT = 9;
		public const int ARRAY_BEGIN = 11;
		public const int ARRAY_END = 12;
		public const int ARRAY_SEPARATOR = 13;
		public const int DICT_BEGIN = 14;
		public const int DICT_END = 15;
		public const int DICT_SEPARATOR = 16;
		public const int EQUAL = 17;
		public const int DATA_START = 18;
		public const int DATA_END = 19;
		public const int DATE_START = 20;
		public const int QUOTE = 21;
		public const int LETTER = 22;
		public const int WHITE = 23;
		public const int HEXA = 24;
		public const int DATA = 25;
		public const int DATE = 26;
		public const int STRING = 27;
		public const int QUOTED_STRING = 28;
		public const int ESCAPED_QUOTE = 29;
		/// <summary>
		/// Lexical states begin here and are numbered 0 to 2, independent of the token kinds above.
		/// </summary>
		public const int DEFAULT = 0;
		public const int IN_COMMENT = 1;
		public const int IN_SINGLE_LINE_COMMENT = 2;
		/// <summary>
		/// No initializer is shown for tokenImage. __Fields.tokenImage copies whatever reference
		/// this field holds when __Fields is first initialized.
		/// </summary>
		public static readonly string[] tokenImage;
		
        [global::IKVM.Attributes.HideFromJavaAttribute]
        public static class __Fields
        {
            public const int EOF = 0;
            public const int SINGLE_LINE_COMMENT = 9;
            public const int ARRAY_BEGIN = 11;
            public const int ARRAY_END = 12;
            public const int ARRAY_SEPARATOR = 13;
            public const int DICT_BEGIN = 14;
            public const int DICT_END = 15;
            public const int DICT_SEPARATOR = 16;
            public const int EQUAL = 17;
            public const int DATA_START = 18;
            public const int DATA_END = 19;
            public const int DATE_START = 20;
            public const int QUOTE = 21;
            public const int LETTER = 22;
            public const int WHITE = 23;
            public const int HEXA = 24;
            public const int DATA = 25;
            public const int DATE = 26;
            public const int STRING = 27;
            public const int QUOTED_STRING = 28;
            public const int ESCAPED_QUOTE = 29;
            public const int DEFAULT = 0;
            public const int IN_COMMENT = 1;
            public const int IN_SINGLE_LINE_COMMENT = 2;
            /// <summary>
            /// Copies the array reference, not the array, so both names share the same elements.
            /// </summary>
            public static readonly string[] tokenImage = PropertyListParserConstants.tokenImage;
        }
	}
}
