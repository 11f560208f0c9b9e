/*
 * Filters an existing token list, keeping only the tokens whose name is at least a fixed number of
 * characters long, in their original order. The limit is parsed from a string once, at
 * construction.
 */
namespace edu.quaromex.lorsatix.tokenizers
{
	using global::IKVM.Attributes;
	using global::java.lang;
	using global::java.util;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.Serialization;

	[global::System.Serializable]
	public class MinimumLengthTokenizer : Tokenizer
	{
		private const long serialVersionUID = 8952335510230947262L;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int minTokenLength;

		[LineNumberTable(new byte[]
		{
			159, 169, 104, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MinimumLengthTokenizer(string length)
		{
			// Integer.parseInt throws NumberFormatException for text that is not a number, so the
			// constructor fails rather than defaulting.
			minTokenLength = Integer.parseInt(length);
		}

		[Signature("(Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		[LineNumberTable(new byte[]
		{
			159, 179, 107, 104, 123, 115, 136, 98, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override List tokenize(List tokens)
		{
			List vector = Collections.synchronizedList(new Vector());
			lock (vector)
			{
				Iterator iterator = tokens.iterator();
				while (iterator.hasNext())
				{
					edu.quaromex.lorsatix.utility.Token token = (edu.quaromex.lorsatix.utility.Token)iterator.next();
					// The bound is inclusive: with a limit of 3, "cat" is kept and "at" is
					// dropped.
					if (String.instancehelper_length(token.name()) >= minTokenLength)
					{
						vector.add(token);
					}
				}

				// The result is a new list and the input list is not modified.
				return vector;
			}
		}

		[HideFromJava]
		protected MinimumLengthTokenizer(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
