using java.util;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// One tokenizer chain of an experiment, with the mangler settings and splitters to try on it.
	/// </summary>
	public class TokenizerParameters : java.lang.Object
	{
		private readonly List tokenizers_;
		private readonly List manglers_;
		private readonly List splitters_;

		public TokenizerParameters(List tokenizers, List manglers, List splitters)
		{
			tokenizers_ = tokenizers;
			manglers_ = manglers;
			splitters_ = splitters;
		}

		public virtual List tokenizers()
		{
			return tokenizers_;
		}

		public virtual List manglers()
		{
			return manglers_;
		}

		public virtual List splitters()
		{
			return splitters_;
		}

		public override string toString()
		{
			return "TokenizerParameters[tokenizers=" + tokenizers_ + ", manglers=" + manglers_ + ", splitters=" + splitters_ + "]";
		}
	}
}
