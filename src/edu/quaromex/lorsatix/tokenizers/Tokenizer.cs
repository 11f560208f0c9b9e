using System;
using System.Runtime.Serialization;
using java.util;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// Base of every tokenizer. A file or string tokenizer reads its input with tokenize(string) and
	/// leaves the tokens in tokenVectorMap under the key "null"; the others turn one token list into
	/// another with tokenize(List).
	/// </summary>
	[Serializable]
	public abstract class Tokenizer : java.lang.Object, java.io.Serializable.__Interface
	{
		protected internal Map tokenVectorMap = Collections.synchronizedMap(new LinkedHashMap());

		protected Tokenizer()
		{
		}

		protected Tokenizer(SerializationInfo info, StreamingContext context)
		{
		}

		public virtual List tokenize(string str)
		{
			throw new java.lang.UnsupportedOperationException(instancehelper_getClass(this).getSimpleName() + " reads no file or string");
		}

		public virtual List tokenize(List tokens)
		{
			return tokens;
		}

		public virtual Map getTokenVectorMap()
		{
			return tokenVectorMap;
		}
	}
}
