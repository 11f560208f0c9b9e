using System;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Cn;
using Lucene.Net.Analysis.Cn.Smart;
using Lucene.Net.Util;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// Tokenizes a Chinese UTF-8 file twice: first into single characters, then into the words a
	/// probabilistic (hidden Markov model) segmenter groups them into. Both sets are kept, in that
	/// order.
	/// </summary>
	[Serializable]
	public class ChineseFileTokenizer : LuceneFileTokenizer
	{
		protected override Analyzer[] analyzers()
		{
			Analyzer characters = Analyzer.NewAnonymous((field, reader) => new TokenStreamComponents(new ChineseTokenizer(reader)));
			return new Analyzer[] { characters, new SmartChineseAnalyzer(LuceneVersion.LUCENE_48) };
		}
	}
}
