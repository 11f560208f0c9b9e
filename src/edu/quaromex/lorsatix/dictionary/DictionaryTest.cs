using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.dictionary
{
	/// <summary>
	/// Loads a dictionary file for comparison with another: its tokenizer names (one list, which
	/// callers may change) and its (token, IDF) pairs.
	/// </summary>
	public class DictionaryTest : java.lang.Object
	{
		private readonly string fileName;
		private readonly java.util.List tokenizers;
		private readonly java.util.Set dictionary;

		public DictionaryTest(string fileName)
		{
			this.fileName = fileName;
			Dictionary loaded = new Dictionary(fileName);
			this.tokenizers = new java.util.ArrayList(loaded.getTokenizerNames());
			this.dictionary = loaded.getDictionary();
		}

		public virtual java.util.List getTokenizers() { return tokenizers; }

		public virtual java.util.Set getDictionary() { return dictionary; }

		public virtual string getFileName() { return fileName; }

		// Prints each token that only one dictionary holds, or that the two give different IDFs;
		// TRUE when there is none.
		public virtual java.lang.Boolean findMismatch(java.util.Set other, string otherFileName)
		{
			java.util.Map mine = idfByToken(dictionary);
			java.util.Map theirs = idfByToken(other);
			bool match = true;
			java.util.Iterator iter = dictionary.iterator();
			while (iter.hasNext())
			{
				Pair pair = (Pair)iter.next();
				java.lang.Double otherIDF = (java.lang.Double)theirs.get(pair.getA());
				if (otherIDF == null)
				{
					java.lang.System.@out.println(pair.getA() + " only in " + fileName);
					match = false;
				}
				else if (otherIDF.doubleValue() != ((java.lang.Double)pair.getB()).doubleValue())
				{
					java.lang.System.@out.println(pair.getA() + " IDF " + pair.getB() + " in " + fileName + ", " + otherIDF + " in " + otherFileName);
					match = false;
				}
			}
			iter = other.iterator();
			while (iter.hasNext())
			{
				Pair pair = (Pair)iter.next();
				if (!mine.containsKey(pair.getA()))
				{
					java.lang.System.@out.println(pair.getA() + " only in " + otherFileName);
					match = false;
				}
			}
			return java.lang.Boolean.valueOf(match);
		}

		private static java.util.Map idfByToken(java.util.Set pairs)
		{
			java.util.HashMap map = new java.util.HashMap();
			java.util.Iterator iter = pairs.iterator();
			while (iter.hasNext())
			{
				Pair pair = (Pair)iter.next();
				map.put(pair.getA(), pair.getB());
			}
			return map;
		}
	}
}
