/*
 * Tokenizes an in-memory string rather than a file. tokenize hands the string to a new
 * ParseTokenizers, returns its tokens and replaces the inherited tokenVectorMap with the parser's
 * map. tokenizeString instead builds a TokenizerList from the stored tokenizer names and splitter
 * and replaces tokenVectorMap with its result. The parser from the latest tokenize call stays in
 * parsedTokens_.
 */
namespace edu.quaromex.lorsatix.tokenizers
{
	using global::IKVM.Attributes;
	using global::java.lang;
	using global::java.util;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.Serialization;

	[global::System.Serializable]
	public class MemoryTokenizer : Tokenizer
	{
		[Signature("Ljava/util/List<Ljava/lang/String;>;")]
		private List tokenizers_;

		private string splitter_;

		internal ParseTokenizers parsedTokens_;

		[LineNumberTable(new byte[]
		{
			159, 191, 151
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void addTokenizers(string tokenizers)
		{
			// The names are split on single whitespace characters, so "a  b" yields "a", "", "b",
			// with an empty entry in the middle.
			Collections.addAll(tokenizers_, String.instancehelper_split(tokenizers, "\\s"));
		}

		[LineNumberTable(new byte[]
		{
			159, 161, 232, 60, 107, 199, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemoryTokenizer(string tokenizers)
		{
			tokenizers_ = new Vector();
			splitter_ = null;
			addTokenizers(tokenizers);
		}

		[LineNumberTable(new byte[]
		{
			159, 165, 232, 56, 107, 231, 73
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MemoryTokenizer()
		{
			tokenizers_ = new Vector();
			// No names are added here, so tokenizeString builds its TokenizerList from an empty
			// list.
			splitter_ = null;
		}

		[LineNumberTable(new byte[]
		{
			159, 172, 140, 108, 141
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void tokenizeString(string str)
		{
			TokenizerList tokenizerList = new TokenizerList(tokenizers_);
			tokenizerList.setSplitter(splitter_);
			tokenVectorMap = tokenizerList.tokenizeString(str);
		}

		[Signature("(Ljava/lang/String;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		[LineNumberTable(new byte[]
		{
			159, 181, 108, 108, 145
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override List tokenize(string str)
		{
			// A new parser is made on each call, so parsedTokens_ and tokenVectorMap reflect only
			// the latest string.
			parsedTokens_ = new ParseTokenizers(str);
			List result = parsedTokens_.readString();
			tokenVectorMap = parsedTokens_.getTokenVectorMap();
			return result;
		}

		[HideFromJava]
		protected MemoryTokenizer(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
