using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;

using java.io;
using java.util;
using java.util.concurrent;

using org.slf4j;

namespace edu.quaromex.lorsatix.experiment
{
	public class Experiment
	{
		/*
		 * SLF4j logger
		 * Allows log files with different levels
		 */
		private static readonly Logger logger = LoggerFactory.getLogger(typeof(Experiment));

		private ExperimentConfReader config;

		private int trialThreads;
		private string outputFile = null;

		// Thread List
		private ArrayList threads;

		/*
		 * List of all experiment results
		 * List that is populated by experiment result objects
		 * This variable is used in writing a single output file of the programs results
		 */
		private List trialResults = new ArrayList();

		// Store processed aggregated results
		private Map aggregated = new HashMap();

		// state toggle to end program
		private bool finished;

		/*
		 * poison code: to insert into the queues, to signal threads to stop 
		 */
		internal TrialParameters poison = new TrialParameters();

		public Experiment(string configFile)
		{
			this.config = new ExperimentConfReader(configFile);
			this.trialThreads = config.getNumTrialThreads();
			this.threads = new ArrayList(trialThreads);

			java.lang.System.@out.println("[Total Trials] " + config.getTotalTrialCount());
		}

		public virtual void runExperiment()
		{
			logger.info("[Starting trials]");
			this.runTrials();
		}

		/*
		 * Method receives the result objects from a single trial, stores it, 
		 * and adds the result object to the global list
		 */
		public virtual void getResults(ExperimentResults results)
		{
			// Worker threads call this method at the same time, and the lock keeps the tracker log
			// and the shared list in step with each other.
			lock (this)
			{
				ResultTracker.getResult().log(results);
				this.trialResults.add(results);
			}
		}

		/*
		 *  Method runs all of the trials
		 */
		private int runTrials()
		{
			logger.info("[Inside runTrials]");

			int experimentCount = 0;

			/*
			 * fileLister Buffers the list of corpus file names into a cached linked list.
			 * 
			 * We then start the queue/trial threads and start filing them parameter data.
			 * 
			 * here the thread wait until the list is loaded 
			 */
			FileLister fileLister = new FileLister(config.getDataSetPath().getAbsolutePath(), config.getNumTrialThreads());
			try
			{
				// Trials need the complete corpus file list, so producing parameters waits here,
				// polling every 250 ms until the lister reports it is loaded.
				while (!fileLister.getLoaded())
				{
					logger.info("[fileLister not loaded, sleep 250MS]");
					java.lang.Thread.sleep(250);
				}
			}
			catch (java.lang.InterruptedException ex)
			{
				// If interrupted, the code stops waiting and continues, even though the list may
				// not be fully loaded yet.
				ExceptionHandler.handleException(ex);
				logger.info("[Interrupted Exception in fileLister]");
			}

			// Parameter Queue to store the array of parameters that will be sent to each thread
			LinkedBlockingQueue threadParameterQueue = new LinkedBlockingQueue(trialThreads * 10);

			for (int i = 0; i < trialThreads; i++)
			{
				logger.info("[Starting trial threads]");
				threads.add(i, new Trial(threadParameterQueue, this.poison, this));

				((Trial)threads.get(i)).setName("Trial thread " + i);
				((Trial)threads.get(i)).setDaemon(true);
				((Trial)threads.get(i)).start();
			}

			// Populates the parameter queues and waits
			unpackRunTrial(fileLister, threadParameterQueue);

			// experimentCount is never incremented, so this always returns 0.
			return experimentCount;
		}

		/*
		 * Method to transform each trial parameters into processable instance objects 
		 * For each type of parameters, pass them along to threads
		 * 
		 * for each dictionaryParameters
		 * 	for each sampleParameters
		 * 		for each tokenizerParameters
		 * 			for each idf pair
		 * 				for each fingerprinter
		 * 					for each matcher
		 * 						for each splitter
		 * 							for each mangler
		 */
		public virtual void unpackRunTrial(FileLister fileLister, LinkedBlockingQueue threadParameterQueue)
		{
			logger.info("[Unpacking Trial Params]");

			/*
			 * Preprocess an individual Trial (a single TrialParameter Object)
			 * and pass the param group to the queue
			 */

			Random random = new Random(java.lang.System.currentTimeMillis());

			for (Iterator dictionaryIterator = config.getDictionaryParameters().iterator(); dictionaryIterator.hasNext();)
			{
				java.lang.Double dictionaryParams = (java.lang.Double)dictionaryIterator.next();
				logger.info("[Unpacking DictionaryParams " + dictionaryParams);

				for (Iterator sampleIterator = config.getSampleParameters().iterator(); sampleIterator.hasNext();)
				{
					java.lang.Double sampleParams = (java.lang.Double)sampleIterator.next();
					logger.info("[Unpacking sample params] {}", sampleParams);

					for (Iterator tokenizerIterator = config.getTokenizerParameters().iterator(); tokenizerIterator.hasNext();)
					{
						TokenizerParameters tokenizerParams = (TokenizerParameters)tokenizerIterator.next();
						logger.info("[tokenizeParams] {} ", tokenizerParams);

						for (Iterator idfIterator = config.getIDF().iterator(); idfIterator.hasNext();)
						{
							Pair idfPair = (Pair)idfIterator.next();
							logger.info("[Unpacking idfPair] {} ", idfPair);

							for (Iterator fingerPrinterIterator = config.getFingerprinter().iterator(); fingerPrinterIterator.hasNext();)
							{
								string fingerPrinter = (string)fingerPrinterIterator.next();
								logger.info("[Unpacking fingerprinter] {}", fingerPrinter);

								for (Iterator matcherIterator = config.getMatcherVector().iterator(); matcherIterator.hasNext();)
								{
									Pair matcherPair = (Pair)matcherIterator.next();
									logger.info("[Unpacking matcherPair] {} {} ", matcherPair.getA(), matcherPair.getB());

									// Splitters and manglers come from the current
									// tokenizerParams, so the number of combinations can differ
									// from one tokenizer set to another.
									for (Iterator splitterIterator = tokenizerParams.splitters().iterator(); splitterIterator.hasNext();)
									{
										string splitter = (string)splitterIterator.next();
										logger.info("[Unpacking Splitter] {}", splitter);

										for (Iterator manglerIterator = tokenizerParams.manglers().iterator(); manglerIterator.hasNext();)
										{
											string mangler = (string)manglerIterator.next();
											logger.info("[Unpacking mangler] {}", mangler);

											/*
											 * For a single set of trial parameters create config.getNumTrials() instances
											 * that will do run the entire corpus
											 */
											for (int i = 0; i < config.getNumTrials(); i++)
											{
												logger.info("[Creating trialParameter Objects]");

												string matcher = (string)matcherPair.getA();
												// The second element of a matcher pair has to be a
												// java.lang.Integer, or this cast throws.
												int matcherThreshold = ((java.lang.Integer)matcherPair.getB()).intValue();

												TrialParameters tp = new TrialParameters(i, config.getDataSetDirectory(),
														fileLister, tokenizerParams.tokenizers(), dictionaryParams.doubleValue(), sampleParams.doubleValue(), idfPair,
														fingerPrinter, matcher, matcherThreshold, mangler, splitter);

												/*
												 * give the trial params same shared Random number generator
												 */
												tp.setRandom(random);

												try
												{
													threadParameterQueue.put(tp);
													logger.info("!!++> Adding parameter set, current length is: {} ", java.lang.Integer.valueOf(threadParameterQueue.size()));
												}
												catch (java.lang.InterruptedException ex)
												{
													ExceptionHandler.handleException(ex);
													logger.info("[ThreadPareteQueue.put] interrupted exception");
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			logger.info("[Exiting Unpacking]");
			/*
			 *  Now that they have all been passed along, add in the poison objects
			 *  to close the threads
			 */
			try
			{
				// The poison object is queued after every real parameter set, so a worker only
				// takes it once all the work ahead of it has been taken.
				threadParameterQueue.put(poison);
			}
			catch (java.lang.InterruptedException ex)
			{
				ExceptionHandler.handleException(ex);
			}

			/*
			 * Experiment needs to stay alive in order to recieve results objects from 
			 * threads, this will toggle once all threads are terminated 
			 */
			while (!finished)
			{
				try
				{
					java.lang.Thread.sleep(10000);
				}
				catch (java.lang.InterruptedException ex)
				{
					ExceptionHandler.handleException(ex);
				}

				int killCount = 0;

				for (int i = 0; i < trialThreads; i++)
				{
					if (((Trial)threads.get(i)).getState() == java.lang.Thread.State.TERMINATED)
					{
						killCount++;
					}
				}
				// finished is set only when all trialThreads threads report TERMINATED. One thread
				// that stays alive keeps this loop running.
				if (killCount == trialThreads)
				{
					finished = true;
				}
			}
			logger.info("Experiment runTrials end");
		}

		/*
		 * Groups the results by mangler and idf range and averages their scores
		 * Map:Pair(Average score, margin)
		 */
		private HashMap averageTrials()
		{
			// store the total of all trialPairs first
			HashMap totals = new HashMap();

			for (Iterator resultIterator = trialResults.iterator(); resultIterator.hasNext();)
			{
				ExperimentResults er = (ExperimentResults)resultIterator.next();

				/*
				 *  Naming (identifier) for this experiment parameter set, it is a key to some
				 * range pair list since we will be running several trials for each Key(each iteration
				 * is a single Trial), we will be running this type multiple times 
				 */
				string numberRange = er.getMangler() + ":" + er.getIdfRange().getA() + "_" + er.getIdfRange().getB();

				// Used for results and their average times
				if (totals.containsKey(numberRange))
				{
					((ArrayList)totals.get(numberRange)).add(er);
				}
				else
				{
					ArrayList trialPairs = new ArrayList();
					trialPairs.add(er);
					totals.put(numberRange, trialPairs);
				}
			}

			/*
			 * Now that we have aggregated all primitive pairs, we now
			 * need to take their averages, and place them in the average Map
			 */
			HashMap averages = new HashMap();

			for (Iterator entryIterator = totals.entrySet().iterator(); entryIterator.hasNext();)
			{
				Map.Entry trialPairs = (Map.Entry)entryIterator.next();
				ArrayList trialList = (ArrayList)trialPairs.getValue();

				// Use for obtaining the average of a group of trials
				int total = 0;

				for (Iterator trialIterator = trialList.iterator(); trialIterator.hasNext();)
				{
					ExperimentResults er = (ExperimentResults)trialIterator.next();

					total += er.getAverageMatcherScore();
				}

				// Obtain the average and store it
				int average = total / trialList.size();
				double margin = marginOfError(trialList, average);

				averages.put(trialPairs.getKey(), new Pair(java.lang.Integer.valueOf(average), java.lang.Double.valueOf(margin)));
			}
			return averages;
		}

		/*
		 * When is the data at good for std deviation (Central Limit Theorem)?
		 * restrictions:
		 * -> number of values have to be more than 30, or distribution is normal (to apply CLT)
		 */

		/*
		 * http://stattrek.com/estimation/margin-of-error.aspx?Tutorial=AP
		 */
		public virtual double marginOfError(ArrayList totalAverages, double average)
		{
			double dVariance = 0f;

			for (Iterator resultIterator = totalAverages.iterator(); resultIterator.hasNext();)
			{
				ExperimentResults er = (ExperimentResults)resultIterator.next();
				dVariance += java.lang.Math.pow(er.getAverageMatcherScore() - average, 2);
			}

			// Divides the population deviation by the square root of the count and multiplies by
			// 1.96, the 95% margin of error. With scores 2 and 4 around an average of 3, that gives
			// sqrt(2/2) / sqrt(2) * 1.96, about 1.39. An empty list would divide by zero, but
			// averageTrials only calls this for groups that have at least one result.
			return ((java.lang.Math.sqrt(dVariance / totalAverages.size())) / java.lang.Math.sqrt(totalAverages.size()) * 1.96);
		}

		public virtual void graphResults(string fileName)
		{
			HashMap averages = averageTrials();
			JGraph lineGraph = new JGraph(averages, fileName);
			lineGraph.setTitle("Experiment Results");
			lineGraph.savePlot();
		}

		public virtual void setOutputFile(string outputFile)
		{
			this.outputFile = outputFile;
		}

		/*
		 * Method to write to a single output file
		 */
		public virtual void printResults()
		{
			// When an output file is set, it receives one line per result. Otherwise each result
			// prints its own aggregate scores.
			if (outputFile != null)
			{
				writeOutputFile(outputFile);
			}
			else
			{
				for (Iterator resultIterator = trialResults.iterator(); resultIterator.hasNext();)
				{
					ExperimentResults results = (ExperimentResults)resultIterator.next();
					results.printAggregateScores();
				}
			}
		}

		/*
		 * Method to save a map of matching algorithms 
		 */
		public virtual void aggregateResults()
		{
			HashMap maps = new HashMap();
			for (Iterator resultIterator = trialResults.iterator(); resultIterator.hasNext();)
			{
				ExperimentResults resultObject = (ExperimentResults)resultIterator.next();

				// This key is also used as the file name in saveAggregate, so every mangler and
				// idf range pair gets its own file.
				string key = resultObject.getMangler() + ":" + resultObject.getIdfRange().getA() + "-" + resultObject.getIdfRange().getB();

				// if already exist just add, else create it
				if (maps.containsKey(key))
				{
					((List)maps.get(key)).addAll(resultObject.getAggregateListScores());
				}
				else
				{
					// The first result's score list is stored by reference, and later results with
					// the same key are appended into that same list.
					maps.put(key, resultObject.getAggregateListScores());
				}
			}

			/*
			 * Remove duplicates and aggregate results into HashMaps
			 * Unionize the answer keys by searchIndex
			 */
			for (Iterator entryIterator = maps.entrySet().iterator(); entryIterator.hasNext();)
			{
				Map.Entry entry = (Map.Entry)entryIterator.next();
				HashMap processed = new HashMap();
				for (Iterator searchIterator = ((List)entry.getValue()).iterator(); searchIterator.hasNext();)
				{
					Pair searchIndex = (Pair)searchIterator.next();

					// Only the first score seen for each search index is kept. Later duplicates
					// from other trials with the same key are dropped.
					if (processed.containsKey(searchIndex.getA()))
					{
						continue;
					}
					else
					{
						processed.put(searchIndex.getA(), searchIndex.getB());
					}
				}

				/*
				 * For each trial set, create the file and store the results of each query
				 */
				for (Iterator processIterator = processed.entrySet().iterator(); processIterator.hasNext();)
				{
					Map.Entry processedEntry = (Map.Entry)processIterator.next();
					saveAggregate((string)entry.getKey(), processedEntry.getKey() + ":" + processedEntry.getValue() + " ");
				}
			}
		}

		/*
		 * Method that takes the entire result list and writes the mangler and idf range of each
		 */
		private void writeOutputFile(string dest)
		{
			File outputFile = new File(dest);

			try
			{
				BufferedWriter bw = new BufferedWriter(new FileWriter(outputFile));
				try
				{
					java.lang.System.@out.println("writing output file");
					/*
					 * Write a line for each result object
					 */
					for (Iterator resultIterator = trialResults.iterator(); resultIterator.hasNext();)
					{
						ExperimentResults results = (ExperimentResults)resultIterator.next();
						bw.write(java.lang.String.format("%s%s%n", new object[] { results.getMangler() + " ", results.getIdfRange().getA() + "-" + results.getIdfRange().getB() }));
					}
				}
				finally
				{
					// Closing in finally releases the file even when a write fails. IOExceptions
					// are printed and not rethrown.
					bw.close();
				}
			}
			catch (IOException ex)
			{
				ex.printStackTrace();
			}
		}

		/*
		 * Save a group of results to a file that will hold a single matching set
		 */
		private void saveAggregate(string key, string aggregate)
		{
			try
			{
				File fout = new File(key);
				if (!fout.exists())
				{
					fout.createNewFile();
				}

				// The writer opens by bare file name with append set to true, so running this
				// again adds to the existing files instead of replacing them.
				FileWriter fw = new FileWriter(fout.getName(), true);

				BufferedWriter bw = new BufferedWriter(fw);

				bw.write(aggregate);

				bw.close();
			}
			catch (IOException ex)
			{
				ex.printStackTrace();
			}
		}
	}
}
