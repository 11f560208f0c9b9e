using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.dictionary
{
	/// <summary>
	/// One dictionary token's bookkeeping: its bit position, how often it occurred in all
	/// documents, in how many documents, and its inverse document frequency.
	/// </summary>
	public class DictionaryEntry : java.lang.Object, java.io.Serializable.__Interface
	{
		private readonly Token token;
		private int position;
		private int frequencyCount;
		private int documentCount;
		private double idf;

		public DictionaryEntry(Token token, int position, int frequency, int documentCount, double idf)
		{
			this.token = token;
			this.position = position;
			this.frequencyCount = frequency;
			this.documentCount = documentCount;
			this.idf = idf;
		}

		public virtual int getPosition() { return position; }

		public virtual void setPosition(int position) { this.position = position; }

		public virtual int getFrequencyCount() { return frequencyCount; }

		public virtual void incrementFrequencyCount(int count) { frequencyCount += count; }

		public virtual int getDocumentCount() { return documentCount; }

		public virtual void incrementDocumentCount() { documentCount++; }

		public virtual double getIDF() { return idf; }

		// idf = ln(totalDocuments / documentCount): 0 for a token in every document.
		public virtual double computeIDF(int totalDocuments)
		{
			idf = System.Math.Log((double)totalDocuments / documentCount);
			return idf;
		}
	}
}
