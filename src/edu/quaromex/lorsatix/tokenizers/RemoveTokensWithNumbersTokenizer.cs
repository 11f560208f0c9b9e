/*
 * Keeps only tokens whose text holds no digit anywhere, passing the same token objects into a new
 * list in their original order.
 */
using System;
using edu.quaromex.lorsatix.utility;
using java.lang;
using java.util;
using java.util.regex;

namespace edu.quaromex.lorsatix.tokenizers
{
	[Serializable]
	public class RemoveTokensWithNumbersTokenizer : Tokenizer
	{
		private const long serialVersionUID = -5383824450221469920L;

		private static readonly Pattern containsDigitPattern;

		public RemoveTokensWithNumbersTokenizer()
		{
		}

		public override List tokenize(List tokens)
		{
			List list = Collections.synchronizedList(new Vector());
			lock (list)
			{
				Iterator enumerator = tokens.iterator();
				while (enumerator.hasNext())
				{
					Token token = (Token)enumerator.next();
					CharSequence charSequence = CharSequence.Cast(token.name());
					// The pattern must match the whole name, so any digit anywhere rejects it:
					// "abc" stays, while "a1c", "42" and "v2" are dropped.
					if (!RemoveTokensWithNumbersTokenizer.containsDigitPattern.matcher(charSequence).matches())
					{
						list.add(token);
					}
				}
				return list;
			}
		}

		static RemoveTokensWithNumbersTokenizer()
		{
			// Compiled once in the static constructor and shared by every instance and call.
			RemoveTokensWithNumbersTokenizer.containsDigitPattern = Pattern.compile(".*\\d.*");
		}
	}
}
