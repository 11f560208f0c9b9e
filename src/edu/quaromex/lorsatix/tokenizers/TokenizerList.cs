using edu.quaromex.lorsatix.utility;
using java.util;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// A chain of tokenizers by name ("name" or "name parameter"). The first reads the file or string;
	/// the splitter cuts its tokens into pieces and the others run on each piece in turn. Each call
	/// builds its own chain, so calls from several threads never see each other's tokens.
	/// </summary>
	[System.Serializable]
	public class TokenizerList : java.lang.Object, java.io.Serializable.__Interface
	{
		private readonly List names = new Vector();
		private string splitter;
		private string manglerSettings;
		private List manglerTokens;
		private java.util.Random manglerRNG;

		public TokenizerList()
		{
		}

		public TokenizerList(List names)
		{
			if (names != null)
				this.names.addAll(names);
		}

		public virtual List getNames()
		{
			return names;
		}

		public virtual void addTokenizer(string name)
		{
			names.add(name);
		}

		public virtual void setSplitter(string splitter)
		{
			this.splitter = splitter;
		}

		/// <summary>
		/// The settings ("deleteToken-10 splitToken-5", or "null") and replacement tokens go to the
		/// chain's FileManglerTokenizer on every later call.
		/// </summary>
		public virtual void enableMangler(string settings, List tokens)
		{
			manglerSettings = settings;
			manglerTokens = tokens;
		}

		public virtual void disableMangler()
		{
			manglerSettings = "null";
		}

		public virtual void setManglerRNG(java.util.Random random)
		{
			manglerRNG = random;
		}

		/// <summary>
		/// Puts another reader, such as "MemoryTokenizer", in place of the first tokenizer.
		/// </summary>
		public virtual void replaceFileTokenizer(string name)
		{
			if (names.size() > 0)
				names.set(0, name);
		}

		public virtual Map tokenizeFile(string file)
		{
			return tokenizeInput(file);
		}

		public virtual Map tokenizeString(string str)
		{
			return tokenizeInput(str);
		}

		private Map tokenizeInput(string input)
		{
			List chain = new Vector();
			for (Iterator it = names.iterator(); it.hasNext();)
			{
				Tokenizer tokenizer = (Tokenizer)ObjectBuilder.buildObject((string)it.next());
				FileManglerTokenizer mangler = tokenizer as FileManglerTokenizer;
				if (mangler != null && manglerRNG != null)
					mangler.setRNG(manglerRNG);
				if (mangler != null && manglerSettings != null)
					mangler.enableMangler(manglerSettings, manglerTokens);
				chain.add(tokenizer);
			}
			Tokenizer reader = (Tokenizer)chain.remove(0);
			reader.tokenize(input);
			List tokens = (List)reader.getTokenVectorMap().get("null");
			return new Splitter(splitter, tokens != null ? tokens : new Vector()).tokenizeEachEntry(chain);
		}

		public override string toString()
		{
			return names.ToString();
		}
	}
}
