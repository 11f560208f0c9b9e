/*
 * Replaces each token with a lower-cased, stemmed copy that keeps the original start and end
 * offsets, so positions still point into the source text; the result is a new list in input order.
 */
using System;
using edu.quaromex.lorsatix.utility;
using java.util;

namespace edu.quaromex.lorsatix.tokenizers
{
	[Serializable]
	public class PorterTokenizer : Tokenizer
	{
		private const long serialVersionUID = 1555744102819134473L;

		public PorterTokenizer()
		{
		}

		public override List tokenize(List tokens)
		{
			List list = Collections.synchronizedList(new Vector());
			lock (list)
			{
				// One Stemmer serves every token; each character is fed in before stem() runs.
				Stemmer stemmer = new Stemmer();
				Iterator enumerator = tokens.iterator();
				while (enumerator.hasNext())
				{
					Token token = (Token)enumerator.next();
					string text = token.name().ToLowerInvariant();
					int i = 0;
					while (i < text.Length)
					{
						stemmer.add(text[i]);
						i++;
					}
					stemmer.stem();
					list.add(new Token(stemmer.ToString(), token.start_byte(), token.end_byte()));
				}
				return list;
			}
		}
	}
}
