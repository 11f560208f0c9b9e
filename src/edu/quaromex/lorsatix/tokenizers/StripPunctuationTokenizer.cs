/*
 * Splits the text of each input token on punctuation and returns the non-empty pieces as new
 * tokens, each carrying the byte span of the token it came from. A fresh synchronized list is
 * built on every call, and its monitor is held while it is filled.
 */
using System;
using IKVM.Attributes;

namespace edu.quaromex.lorsatix.tokenizers
{
    [Serializable]
	public class StripPunctuationTokenizer : Tokenizer
	{
		private const long serialVersionUID = - 5556452429806285951L;
		public StripPunctuationTokenizer() : base()
		{
		}
		[Signature("(Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		[LineNumberTable(new byte[]{159, 168, 107, 104, 158, 115, 121, 106, 26, 232, 69, 101, 105})]
		public override java.util.List tokenize(java.util.List tokens)
		{
			java.util.List result = java.util.Collections.synchronizedList(new java.util.Vector());
			// The lock on the result list is held for the whole loop and released in the finally
			// block, even if a cast or split throws.
			System.Threading.Monitor.Enter(result);
			try
			{
				java.util.Iterator iterator = tokens.iterator();
				while (iterator.hasNext())
				{
					edu.quaromex.lorsatix.utility.Token token = (edu.quaromex.lorsatix.utility.Token) iterator.next();
					// Splits on the regex "\p{Punct}" with limit 0, so trailing empty strings are
					// dropped but leading or adjacent punctuation still yields empty strings; for
					// example ",x.." gives ["", "x"].
					System.String[] split_string = java.lang.String.instancehelper_split(token.name(), "\\p{Punct}", 0);
					int split_string_length = split_string.Length;
					int split_string_index = 0;
					while (split_string_index < split_string_length)
					{
						System.String s = split_string[split_string_index];
						// Drops those empty strings, so a token made only of punctuation produces
						// no output.
						if (java.lang.String.instancehelper_length(s) > 0)
						{
							// Every piece reuses its parent's start and end byte rather than its
							// own offsets.
							result.add(new edu.quaromex.lorsatix.utility.Token(s, token.start_byte(), token.end_byte()));
						}
						split_string_index = split_string_index + 1;
					}
				}
				return result;
			}
			finally
			{
				System.Threading.Monitor.Exit(result);
			}
		}
		
		[HideFromJava]
		protected StripPunctuationTokenizer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context):base(info, context)
		{
		}
	}
}
