/*
 * Filters an existing token list, keeping only the tokens whose name is at most a fixed number of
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
	public class MaximumLengthTokenizer : Tokenizer
	{
		private const long serialVersionUID = -1057327977380694005L;
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int maxTokenLength;

		[LineNumberTable(new byte[]
		{
			159, 169, 104, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MaximumLengthTokenizer(string length)
		{
			// Integer.parseInt throws NumberFormatException for text such as "ten" or "", so no
			// default limit exists.
			maxTokenLength = Integer.parseInt(length);
		}

		[Signature("(Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		[LineNumberTable(new byte[]
		{
			159, 178, 107, 104, 123, 115, 136, 98, 105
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
					// The bound is inclusive: with a limit of 3, "cat" is kept and "cats" is
					// dropped.
					if (String.instancehelper_length(token.name()) <= maxTokenLength)
					{
						vector.add(token);
					}
				}

				// A new list is returned and the input list is left unchanged.
				return vector;
			}
		}

		[HideFromJava]
		protected MaximumLengthTokenizer(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
