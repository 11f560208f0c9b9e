using System;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Ar;
using Lucene.Net.Util;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// Tokenizes an Arabic UTF-8 file: words are normalized and stemmed, and stop words dropped.
	/// </summary>
	[Serializable]
	public class ArabicFileTokenizer : LuceneFileTokenizer
	{
		protected override Analyzer[] analyzers()
		{
			return new Analyzer[] { new ArabicAnalyzer(LuceneVersion.LUCENE_48) };
		}
	}
}
