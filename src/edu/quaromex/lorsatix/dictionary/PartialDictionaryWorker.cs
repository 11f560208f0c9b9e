namespace edu.quaromex.lorsatix.dictionary
{
	/// <summary>
	/// A DictionaryWorker that takes its files from a bounded queue instead of a FileLister, and
	/// ends (TERMINATED) after the poison, which it puts back for the other workers.
	/// </summary>
	public class PartialDictionaryWorker : DictionaryWorker
	{
		private readonly java.util.concurrent.LinkedBlockingQueue fileQueue;

		public PartialDictionaryWorker(java.util.List tokenizerNames, Dictionary dictionary, java.util.concurrent.LinkedBlockingQueue fileQueue, java.io.File poison)
			: base(tokenizerNames, dictionary, null, poison)
		{
			this.fileQueue = fileQueue;
		}

		protected internal override java.io.File takeFile()
		{
			try
			{
				return (java.io.File)fileQueue.take();
			}
			catch (java.lang.InterruptedException e)
			{
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
				return null;
			}
		}

		protected internal override void putPoison()
		{
			try
			{
				fileQueue.put(poison);
			}
			catch (java.lang.InterruptedException e)
			{
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
			}
		}
	}
}
