/*
 * Runs as a worker thread that keeps taking files from a shared FileLister and fingerprints each
 * one with its own Fingerprinter. That Fingerprinter is built from a class name and bound to the
 * given dictionary. Fingerprints from every file are gathered in a list private to the worker.
 * When the worker draws the poison file, it hands the list to the parent BulkFingerprinter once,
 * puts the poison back for the other workers, and ends.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;
using java.io;
using java.lang;
using java.util;
using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;

namespace edu.quaromex.lorsatix.fingerprinter
{
	public class BulkFingerprinterWorker : Thread
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Fingerprinter fingerprinter;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;")]
		private List results;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private FileLister fileProducer;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private File poisonPill;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private BulkFingerprinter parent;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private TokenizerList tokenizer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 181, 136, 113, 108, 108, 
			103, 104, 136, 107
		})]
		public BulkFingerprinterWorker(string fingerprinterName, Dictionary dictionary, BulkFingerprinter parent, FileLister fileProducer, File poison)
		{
			// Every worker builds a separate Fingerprinter from the name, so workers share only
			// the dictionary, the lister and the parent.
			this.fingerprinter = (Fingerprinter)ObjectBuilder.buildObject(fingerprinterName);
			this.fingerprinter.setDictionary(dictionary);
			this.tokenizer = dictionary.getTokenizers();
			this.parent = parent;
			this.fileProducer = fileProducer;
			this.poisonPill = poison;
			this.results = new ArrayList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			6, 108, 105, 134, 223, 11, 2, 97, 
			166, 140, 130, 113, 130, 133
		})]
		public override void run()
		{
			for (;;)
			{
				File file = this.fileProducer.takeFile();
				// The test compares references, so only the very poison File object stops the
				// loop; another File with the same path is fingerprinted like any other.
				if (file != this.poisonPill)
				{
					try
					{
						// A failed file adds nothing to the results.
						this.results.addAll(this.fingerprinter.computeFingerprint(file.getPath()));
					}
					catch (IOException ex)
					{
						// An IOException is passed to the handler and the loop goes on to the next
						// file.
						ExceptionHandler.handleException(ex);
					}
				}
				else
				{
					// Each worker reports its results once, when the poison reaches it.
					this.parent.putResults(this.results);
					// The poison goes back into the lister so the next worker blocked on takeFile
					// also receives it and stops; without this, only one worker would end.
					this.fileProducer.putPoison(this.poisonPill);
					break;
				}
			}
		}
	}
}
