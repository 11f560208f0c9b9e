using Lucene.Net.Tartarus.Snowball.Ext;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// The Porter stemmer: add a word's characters, stem(), then read the stem with ToString(). The
	/// next add() starts a new word. The stemming is Lucene.Net's Snowball PorterStemmer.
	/// </summary>
	public class Stemmer : java.lang.Object
	{
		private readonly System.Text.StringBuilder word = new System.Text.StringBuilder();
		private readonly PorterStemmer porter = new PorterStemmer();
		private string stemmed = "";

		public virtual void add(char ch)
		{
			word.Append(ch);
		}

		public virtual void stem()
		{
			porter.SetCurrent(word.ToString());
			porter.Stem();
			stemmed = porter.Current;
			word.Clear();
		}

		public override string toString()
		{
			return stemmed;
		}
	}
}
