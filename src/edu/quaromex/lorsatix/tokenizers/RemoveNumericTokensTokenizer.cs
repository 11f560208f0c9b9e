/*
 * Copies into a new list, in order, every token whose whole text is not a run of digits, passing
 * the same token objects through.
 */
using System;
using edu.quaromex.lorsatix.utility;
using java.lang;
using java.util;
using java.util.regex;

namespace edu.quaromex.lorsatix.tokenizers
{
	[Serializable]
	public class RemoveNumericTokensTokenizer : Tokenizer
	{
		private const long serialVersionUID = 4100228420352022457L;

		private static readonly Pattern isDigitPattern;

		public RemoveNumericTokensTokenizer()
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
					// matches() needs the entire name to fit, so "42" is dropped while "4x2" and
					// "-7" stay; an empty name also stays, because + needs one digit.
					if (!RemoveNumericTokensTokenizer.isDigitPattern.matcher(charSequence).matches())
					{
						list.add(token);
					}
				}
				return list;
			}
		}

		static RemoveNumericTokensTokenizer()
		{
			// Compiled once and shared by all instances and calls.
			RemoveNumericTokensTokenizer.isDigitPattern = Pattern.compile("^\\d+$");
		}
	}
}
