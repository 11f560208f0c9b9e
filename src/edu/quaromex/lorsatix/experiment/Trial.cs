/*
 * Runs a worker thread that repeatedly takes trial parameter sets from a blocking queue, builds a
 * token dictionary from one file sample, and fingerprints a second sample twice per file: once
 * with the configured mangler active and once without. Each pair of fingerprints is scored by a
 * matcher built by name. The per-file scores and their integer average go into an
 * ExperimentResults that is handed back to the owning Experiment. unpackParams must run for each
 * queue item because it copies the item into the fields that run and computeFingerprints read. A
 * shared poison parameter object ends the loop and is put back on the queue.
 */
using System;

namespace edu.quaromex.lorsatix.experiment
{
	/// <summary>
	/// Per-trial state lives in instance fields that unpackParams overwrites for every queue item,
	/// so one Trial processes its trials strictly one after another.
	/// </summary>
	public class Trial : java.lang.Thread
	{
		private static java.util.logging.Logger logger;

		private java.util.concurrent.LinkedBlockingQueue parameterQueue;

		/// <summary>
		/// Sentinel compared by reference in run; only this exact object ends the loop.
		/// </summary>
		private TrialParameters poison;

		private Experiment parent;

		private TrialParameters base_parameters;

		private int experimentID;

		private int minScore;

		private java.util.Random rnd;

		private string dataset;

		private string matcherName;

		private string fingerprinterName;

		private string mangler;

		private string splitter;

		private edu.quaromex.lorsatix.fingerprinter.Fingerprinter fingerprinter;

		private edu.quaromex.lorsatix.utility.FileLister fileSource;

		private double dictionarySampleSize;

		private double sampleSize;

		private java.util.List tokenizerNames;

		private edu.quaromex.lorsatix.utility.Pair idfRange;

		/// <summary>
		/// Set by unpackParams only when a mangler is present; serialize uses it as the output
		/// directory, and it also prefixes the dictionary file name.
		/// </summary>
		private string fingDirectory;

		/// <summary>
		/// Name of the serialized fingerprint-pair file; it equals the mangler name.
		/// </summary>
		private string fileName;

		private ExperimentResults results;

		/// <summary>
		/// Starts at a random value from 0 to 99 and is incremented once per unpacked parameter
		/// set.
		/// </summary>
		private java.util.concurrent.atomic.AtomicInteger trialDirNum;

		static Trial()
		{
			logger = java.util.logging.Logger.getLogger(ikvm.@internal.ClassLiteral<Trial>.Value.getName());
		}

		internal Trial(java.util.concurrent.LinkedBlockingQueue queue, TrialParameters poisonParameters, Experiment experiment)
		{
			fingDirectory = "";
			fileName = "";
			parameterQueue = queue;
			poison = poisonParameters;
			parent = experiment;
			java.util.Random random = new java.util.Random();
			trialDirNum = new java.util.concurrent.atomic.AtomicInteger(random.nextInt(100));
		}

		/// <summary>
		/// Copies every setting of the current base_parameters into fields; fingerprinter is reset
		/// to null here and is rebuilt by name in run once the dictionary exists.
		/// </summary>
		private void unpackParams()
		{
			experimentID = base_parameters.getExperimentID().intValue();
			matcherName = base_parameters.getMatcherName();
			dataset = base_parameters.getDataset();
			sampleSize = base_parameters.getSampleParameter();
			idfRange = base_parameters.getIDFRange();
			minScore = base_parameters.getMinScore();
			dictionarySampleSize = base_parameters.getDictionarySampleParameter();
			fingerprinterName = base_parameters.getFingerprinterName();
			fingerprinter = null;
			fileSource = base_parameters.getFileSource();
			tokenizerNames = base_parameters.getTokenizerNames();
			mangler = base_parameters.getMangler();
			splitter = base_parameters.getSplitter();
			rnd = base_parameters.getRandom();
			experimentID = base_parameters.getExperimentID().intValue();

			if (mangler != null)
			{
				// Joins the lower IDF bound, the upper IDF bound and the experiment ID with
				// underscores, so trials sharing all three write into the same directory.
				fingDirectory = idfRange.getA() + "_" + idfRange.getB() + "_" + experimentID;
				fileName = mangler;
				java.nio.file.Path path = java.nio.file.Paths.get(fingDirectory, new string[0]);
				// Creation is attempted only when nothing exists at the path; if something appears
				// there between this check and the create call, the IOException is only logged.
				if (!java.nio.file.Files.isDirectory(path, new java.nio.file.LinkOption[0]) && !java.nio.file.Files.exists(path, new java.nio.file.LinkOption[0]))
				{
					try
					{
						java.nio.file.Files.createDirectory(path, new java.nio.file.attribute.FileAttribute[0]);
					}
					catch (java.io.IOException)
					{
						logger.warning("Path Already Exists: " + path.toString());
					}
				}
			}

			trialDirNum.getAndIncrement();
		}

		/// <summary>
		/// For each sampled file, computes an altered fingerprint and then a plain one, saves both
		/// and scores them against each other; after the loop the dictionary and the saved pairs
		/// are serialized and the scores are recorded in results.
		/// </summary>
		private void computeFingerprints(edu.quaromex.lorsatix.dictionary.Dictionary dictionary, java.util.List fileSample)
		{
			java.util.ArrayList savedFingerprints = new java.util.ArrayList();
			edu.quaromex.lorsatix.matcher.FingerprintMatcher fingerprintMatcher = (edu.quaromex.lorsatix.matcher.FingerprintMatcher)edu.quaromex.lorsatix.utility.ObjectBuilder.buildObject(matcherName);
			fingerprintMatcher.setMinimumScore(minScore);
			java.util.ArrayList scores = new java.util.ArrayList();
			java.util.Iterator iterator = fileSample.iterator();
			while (iterator.hasNext())
			{
				java.io.File file = (java.io.File)iterator.next();
				string fullPath = file.getAbsolutePath();
				try
				{
					this.fingerprinter.setDictionary(dictionary);

					// The mangler, its random source and the splitter are configured only when the
					// mangler name does not contain the text "null".
					if (!mangler.Contains("null"))
					{
						this.fingerprinter.setMangler(mangler, dictionary);
						this.fingerprinter.setManglerRNG(rnd);
						this.fingerprinter.setSplitter(splitter);
					}

					// The first fingerprint is computed while the mangler is active; its file name
					// then gets the fingerprinter's mangler name appended.
					java.util.List fp = fingerprinter.computeFingerprint(fullPath);
					((edu.quaromex.lorsatix.fingerprinter.Fingerprint)fp.get(0)).setFileName(((edu.quaromex.lorsatix.fingerprinter.Fingerprint)fp.get(0)).getFileName() + "/" + this.fingerprinter.getMangler());
					// Disabling the mangler on the dictionary's tokenizers before the second
					// computation gives the unaltered fingerprint of the same file.
					dictionary.getTokenizers().disableMangler();
					this.fingerprinter.setDictionary(dictionary);
					java.util.List nofp = fingerprinter.computeFingerprint(fullPath);
					((edu.quaromex.lorsatix.fingerprinter.Fingerprint)nofp.get(0)).setFileName(((edu.quaromex.lorsatix.fingerprinter.Fingerprint)nofp.get(0)).getFileName() + "/" + mangler);

					// An empty altered result is only printed; fp.get(0) has already been called
					// above, so an empty list ends in the outer IndexOutOfBoundsException handler.
					if (fp.size() <= 0)
					{
						java.lang.System.@out.println("File: " + fullPath);
						java.lang.System.@out.println("[mangler] " + mangler);
						java.lang.System.@out.println("[Fingerprinter] " + fingerprinterName);
						java.lang.System.@out.println("[unmangled size] " + nofp.size());
						java.lang.System.@out.println("[mangled size]  " + fp.size());
						java.lang.System.@out.println("[tokenizer Names] " + tokenizerNames);
					}
					try
					{
						// The plain fingerprint is stored before the altered one, so
						// savedFingerprints holds plain/altered pairs in file order.
						savedFingerprints.add(nofp.get(0));
						savedFingerprints.add(fp.get(0));
						int value;
						// SdHash matchers compare the sdhash digests with the altered one first;
						// other matchers compare the fingerprint data with the plain one first and
						// log each comparison at SEVERE level.
						if (fingerprintMatcher.getMatcherName().Contains("SdHashFingerprintMatcher"))
						{
							value = fingerprintMatcher.getScore(((edu.quaromex.lorsatix.fingerprinter.Fingerprint)fp.get(0)).getSdhash(), ((edu.quaromex.lorsatix.fingerprinter.Fingerprint)nofp.get(0)).getSdhash());
						}
						else
						{
							value = fingerprintMatcher.getScore(((edu.quaromex.lorsatix.fingerprinter.Fingerprint)nofp.get(0)).getFingerprint(), ((edu.quaromex.lorsatix.fingerprinter.Fingerprint)fp.get(0)).getFingerprint());
							java.lang.StringBuffer message = new java.lang.StringBuffer();
							message.append("[mangled]").append(" ").append(((edu.quaromex.lorsatix.fingerprinter.Fingerprint)nofp.get(0)).getFileName()).append("|").append("[unmangled]").append(" ").append(((edu.quaromex.lorsatix.fingerprinter.Fingerprint)fp.get(0)).getFileName()).append("|").append(value).append(" ").append(fingerprintMatcher);
							logger.log(java.util.logging.Level.SEVERE, message.toString());
						}
						// Only files whose scoring completes add a score, so files that fail are
						// left out of the average.
						scores.add(java.lang.Integer.valueOf(value));
					}
					catch (java.lang.IndexOutOfBoundsException)
					{
						// An index error during storing or scoring is logged and the loop moves on
						// to the next file.
						edu.quaromex.lorsatix.utility.Global.debug("IError", "Out Of bounds");
						logger.info("array out of bounds index with mangler");
					}
				}
				catch (java.io.IOException ex)
				{
					// An I/O failure for one file is printed, and the remaining files are still
					// processed.
					ex.printStackTrace();
				}
				catch (java.lang.IndexOutOfBoundsException)
				{
					logger.info("array out of bounds index with mangler");
				}
			}
			// The dictionary file is named after the directory plus "_dict" and is written inside
			// that same directory.
			serialize(fingDirectory + "_dict", dictionary);
			serialize(fileName, savedFingerprints);
			// The average uses integer division: scores 7 and 8 total 15 and give 15 / 2 = 7.
			int scoreTotal = 0;
			java.util.Iterator scoreIterator = scores.iterator();
			while (scoreIterator.hasNext())
			{
				java.lang.Integer score = (java.lang.Integer)scoreIterator.next();
				scoreTotal += score.intValue();
				results.setAggregateScores(score);
			}

			// With no scores, setMatcherScore is not called, which also avoids dividing by zero.
			if (scores.size() > 0)
			{
				results.setMatcherScore(scoreTotal / scores.size());
			}
		}

		/// <summary>
		/// Writes obj with Java object serialization to fingDirectory/name.ser, closing the object
		/// stream before the file stream; an IOException is printed and not rethrown, so callers
		/// cannot tell that a write failed.
		/// </summary>
		private void serialize(string name, object obj)
		{
			try
			{
				java.io.FileOutputStream fileOutputStream = new java.io.FileOutputStream(fingDirectory + "/" + name + ".ser");
				try
				{
					java.io.ObjectOutputStream objectOutputStream = new java.io.ObjectOutputStream(fileOutputStream);
					try
					{
						objectOutputStream.writeObject(obj);
					}
					finally
					{
						objectOutputStream.close();
					}
				}
				finally
				{
					fileOutputStream.close();
				}
			}
			catch (java.io.IOException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Loops until the poison object arrives; each iteration performs one whole trial and hands
		/// its results to the parent Experiment.
		/// </summary>
		public override void run()
		{
			string name = currentThread().getName();
			while (true)
			{
				try
				{
					// take blocks until an item is available.
					base_parameters = (TrialParameters)parameterQueue.take();
					logger.info("taking base_params [queue size] " + parameterQueue.size());
				}
				catch (java.lang.InterruptedException ex)
				{
					logger.info("interrupted exception baseParams failed to take");
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
				}
				logger.info("[paramQueue size] " + parameterQueue.size());
				unpackParams();
				logger.info("finished unpacking params:");

				if (base_parameters == poison)
				{
					try
					{
						logger.info("putting poison on queue and quitting");
						java.lang.System.@out.println("[Terminating] putting poison on queue");
						// Putting the poison back lets any other thread taking from the same queue
						// also receive it and stop.
						parameterQueue.put(poison);
					}
					catch (java.lang.InterruptedException ex2)
					{
						edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex2);
						logger.info("interruptedException");
					}
					logger.info("Throwing a linkedblockingQueue exception");
					java.lang.System.@out.println("Return from poison [kill thread] ");
					return;
				}
				// A fresh results object is created for each trial and tagged with this thread's
				// name.
				results = new ExperimentResults(base_parameters);
				logger.info("[initializing results ");
				results.setThreadName(name);
				logger.info("setting threadName " + name);
				if (base_parameters == null)
				{
					logger.info("base_params null [ERROR]");
					java.lang.System.err.println("Trial " + name + "Thread called with null parameters");
					throw new java.lang.RuntimeException("Trial Thread called with null parameters");
				}
				// The file source is split according to the dictionary and sample size settings:
				// sublist A builds the dictionary and sublist B is fingerprinted.
				edu.quaromex.lorsatix.utility.Pair list_file_list = fileSource.getSublists(dictionarySampleSize, sampleSize);

				logger.info("DictAndSampleLists A " + ((java.util.List)list_file_list.getA()).size());
				logger.info("DictAndSampleLists B " + ((java.util.List)list_file_list.getB()).size());
				java.util.List dictionaryList = (java.util.List)list_file_list.getA();
				java.util.List fileSampleList = (java.util.List)list_file_list.getB();
				logger.info("Starting to create Dictionary");

				//Parallel Dictionary object 
				var numThreads = 4;
				edu.quaromex.lorsatix.dictionary.Dictionary dictionary = new edu.quaromex.lorsatix.dictionary.Dictionary();
				// The dictionary is built with four worker threads.
				dictionary.threadingOn(numThreads);
				dictionary.setTokenizers(tokenizerNames);

				dictionary.createPartialDictionary(dictionaryList, fileSource.getDirectory());
				logger.info("[FileSource Directory] " + fileSource.getDirectory());

				// IDF trimming runs only when the range is narrower than [0, 1]; bounds of exactly
				// 0.0 and 1.0 keep the whole dictionary.
				if (((java.lang.Double)idfRange.getA()).doubleValue() > 0.0 || ((java.lang.Double)idfRange.getB()).doubleValue() < 1.0)
				{
					dictionary.trimByIDF(((java.lang.Double)idfRange.getA()).doubleValue(), ((java.lang.Double)idfRange.getB()).doubleValue());
					logger.info("idfRange in bounds");
				}

				int dict_size = dictionary.size();

				logger.info("dictionary size " + dictionary.size());
				results.setDictionarySize(dict_size);
				// The fingerprinter is built by name only after the dictionary is complete,
				// because computeFingerprints hands that dictionary to it.
				fingerprinter = (edu.quaromex.lorsatix.fingerprinter.Fingerprinter)edu.quaromex.lorsatix.utility.ObjectBuilder.buildObject(fingerprinterName);
				edu.quaromex.lorsatix.matcher.FingerprintMatcher matcher = (edu.quaromex.lorsatix.matcher.FingerprintMatcher)edu.quaromex.lorsatix.utility.ObjectBuilder.buildObject(matcherName);
				matcher.setMinimumScore(minScore);
				logger.info("entering computeFingerprints");
				computeFingerprints(dictionary, fileSampleList);
				logger.info("get results [FINISHED COMPUTE FINGERPRINTS");
				// Results are handed back to the parent before the next queue item is taken.
				parent.getResults(results);
			}
		}

		/// <summary>
		/// Appends the text and a line separator to an existing file in UTF-8; because APPEND is
		/// given without CREATE, opening fails if the file is missing. Write errors reach the
		/// caller, and the writer is closed in either case.
		/// </summary>
		internal static void appendStringToFile(java.nio.file.Path path, string text)
		{
			java.io.BufferedWriter bufferedWriter = java.nio.file.Files.newBufferedWriter(path, java.nio.charset.StandardCharsets.UTF_8, new java.nio.file.OpenOption[] { java.nio.file.StandardOpenOption.APPEND });
			try
			{
				bufferedWriter.write(text);
				bufferedWriter.newLine();
			}
			finally
			{
				bufferedWriter.close();
			}
		}
	}
}
