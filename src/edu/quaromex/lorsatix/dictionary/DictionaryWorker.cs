using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.dictionary
{
	/// <summary>
	/// Takes files from a FileLister until the poison file comes, which it puts back for the other
	/// workers before ending. Each file is tokenized with the worker's own TokenizerList, its
	/// tokens counted, and that one document's counts merged into the dictionary. While it waits
	/// for a file the thread shows WAITING, which Dictionary reads as "no work left".
	/// </summary>
	public class DictionaryWorker : java.lang.Thread
	{
		private readonly TokenizerList tokenizers;
		private readonly Dictionary dictionary;
		private readonly FileLister fileLister;
		protected internal readonly java.io.File poison;

		public DictionaryWorker(java.util.List tokenizerNames, Dictionary dictionary, FileLister fileLister, java.io.File poison)
		{
			this.tokenizers = new TokenizerList(tokenizerNames);
			this.dictionary = dictionary;
			this.fileLister = fileLister;
			this.poison = poison;
		}

		protected internal virtual java.io.File takeFile()
		{
			return fileLister.takeFile();
		}

		protected internal virtual void putPoison()
		{
			fileLister.putPoison(poison);
		}

		public override void run()
		{
			for (;;)
			{
				java.io.File file = takeFile();
				if ((object)file == poison)
				{
					putPoison();
					return;
				}
				if (file == null)
				{
					continue;
				}
				java.util.Map documentTokens;
				try
				{
					documentTokens = countTokens(file);
				}
				catch (System.Exception e)
				{
					ExceptionHandler.handleException(e as java.lang.Exception ?? new java.lang.Exception(file + ": " + e.Message));
					continue;
				}
				dictionary.mergeDictionary(documentTokens);
			}
		}

		// One entry per distinct token of the document: frequency = its occurrences in every
		// token list of the file, document count 1, position set by the merge.
		private java.util.Map countTokens(java.io.File file)
		{
			java.util.HashMap counts = new java.util.HashMap();
			java.util.Iterator lists = tokenizers.tokenizeFile(file.getPath()).values().iterator();
			while (lists.hasNext())
			{
				java.util.Iterator tokens = ((java.util.List)lists.next()).iterator();
				while (tokens.hasNext())
				{
					Token token = (Token)tokens.next();
					DictionaryEntry entry = (DictionaryEntry)counts.get(token);
					if (entry == null)
					{
						counts.put(token, new DictionaryEntry(token, -1, 1, 1, 0.0));
					}
					else
					{
						entry.incrementFrequencyCount(1);
					}
				}
			}
			return counts;
		}
	}
}
