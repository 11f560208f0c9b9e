using System;
using edu.quaromex.lorsatix.utility;
using java.util;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.TokenAttributes;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// A file tokenizer whose tokens come from Lucene.Net analyzers: the UTF-8 text goes through each
	/// analyzer in turn, and every token keeps the character offsets the analyzer gives it.
	/// </summary>
	[Serializable]
	public abstract class LuceneFileTokenizer : FileTokenizer
	{
		protected abstract Analyzer[] analyzers();

		protected internal override List readFile(string filename)
		{
			string text;
			try
			{
				text = System.IO.File.ReadAllText(filename, System.Text.Encoding.UTF8);
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException)
			{
				ExceptionHandler.handleException(new java.lang.Exception(e.Message));
				return null;
			}
			List tokens = Collections.synchronizedList(new Vector());
			foreach (Analyzer analyzer in analyzers())
			{
				using (analyzer)
				using (TokenStream stream = analyzer.GetTokenStream("text", text))
				{
					ICharTermAttribute term = stream.AddAttribute<ICharTermAttribute>();
					IOffsetAttribute offset = stream.AddAttribute<IOffsetAttribute>();
					stream.Reset();
					while (stream.IncrementToken())
						tokens.add(new edu.quaromex.lorsatix.utility.Token(term.ToString(), offset.StartOffset, offset.EndOffset));
					stream.End();
				}
			}
			lock (tokenVectorMap)
			{
				tokenVectorMap.clear();
				tokenVectorMap.put("null", tokens);
			}
			return tokens;
		}
	}
}
