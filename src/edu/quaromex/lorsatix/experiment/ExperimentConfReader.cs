/*
 * Reads an experiment's XML settings file once, during construction, into lists that describe each
 * axis of a trial grid: dataset samples, dictionary sizes, IDF ranges, fingerprinters, matchers,
 * and tokenizer chains with their manglers and splitters. The constructor creates every collection
 * and then calls loadXMLConfig, which reads the root element and passes the tokenizers elements on
 * to loadTokenizers. The getters return the stored objects themselves. Missing or invalid settings
 * are logged and handed to ExceptionHandler instead of being thrown here. getTotalTrialCount
 * multiplies the axis sizes to give the number of trials the settings describe.
 */
namespace edu.quaromex.lorsatix.experiment
{
	public class ExperimentConfReader : java.lang.Object
	{
		private string configFile;
		private string dataSet;
		private java.nio.file.Path path;
		private string plotsPath;
		private string description;
		/// <summary>
		/// Holds the lower-cased parameter attributes of mangler plots, each followed by one space,
		/// for example "swap drop ".
		/// </summary>
		private string manglerPlots;
		private string language;
		/// <summary>
		/// Plot names from the plots block, trimmed and lower-cased; as a set, a repeated name is
		/// kept once.
		/// </summary>
		private java.util.Set plots;
		private java.util.List fingerprinters;
		/// <summary>
		/// Seeds read from randomSeed elements; when any are given, their count must equal
		/// numberOfTrials.
		/// </summary>
		private java.util.List randomSeeds;
		private java.util.List sampleParameters;
		private java.util.List dictionaryParameters;
		/// <summary>
		/// Pairs of minimum and maximum IDF, each with min strictly below max; it holds one (0.0,
		/// 1.0) pair when the dictionary has no IDF child.
		/// </summary>
		private java.util.Vector IDFs;
		/// <summary>
		/// Pairs of matcher name and integer score, with the score 0 when the score attribute is
		/// absent.
		/// </summary>
		private java.util.Vector matcherVector;
		private java.util.List tokenizerParametersList;
		/// <summary>
		/// At least 3, because loadXMLConfig raises any smaller or missing trials value to 3.
		/// </summary>
		private int numberOfTrials;
		private int numberOfTrialThreads;
		private java.io.File datasetPath;
		private static readonly java.util.logging.Logger logger;

		internal ExperimentConfReader(string configFile) : 
			base()
		{
			// Every collection is created before loadXMLConfig runs, because the loader only adds
			// to them and never replaces them.
			this.plots = new java.util.HashSet();
			this.fingerprinters = new java.util.Vector();
			this.randomSeeds = new java.util.Vector();
			this.sampleParameters = new java.util.Vector();
			this.dictionaryParameters = new java.util.Vector();
			this.IDFs = new java.util.Vector();
			this.matcherVector = new java.util.Vector();
			this.tokenizerParametersList = new java.util.Vector();
			this.configFile = configFile;
			logger.log(java.util.logging.Level.INFO,"[loading xml config]");
			this.loadXMLConfig();
		}

		public virtual int getNumTrialThreads()
		{
			return this.numberOfTrialThreads;
		}

		public virtual int getTotalTrialCount()
		{
			// Each entry is one chain's mangler count times its splitter count. The splitter count
			// is at least 1 because loadTokenizers adds a "null" splitter to an empty list, but a
			// chain that has no FileManglerTokenizer keeps an empty mangler list and adds 0.
			java.util.ArrayList elementCount = new java.util.ArrayList();
			java.util.Iterator tokenParams = tokenizerParametersList.iterator();
			while (tokenParams.hasNext())
			{
				edu.quaromex.lorsatix.tokenizers.TokenizerParameters tokenParam = (edu.quaromex.lorsatix.tokenizers.TokenizerParameters)tokenParams.next();
				
				elementCount.add(java.lang.Integer.valueOf(tokenParam.manglers().size() * tokenParam.splitters().size()));
			}

			int totalTokenParams = 0;
			java.util.Iterator tokenElements = elementCount.iterator();
			while (tokenElements.hasNext())
			{
				int elementSize = ((java.lang.Integer)tokenElements.next()).intValue();
				totalTokenParams += elementSize;
			}

			// The trial count is the product of every axis, the tokenizer axis being each chain's
			// manglers times its splitters summed over the chains, so one empty list makes it zero. For
			// example, 2 dictionaries x 3 samples x 1 fingerprinter x 1 IDF range x 2 matchers x 3
			// trials x (2 x 1 + 3 x 1 mangler-splitter pairs in two chains) = 180.
			return getDictionaryParameters().size() * getSampleParameters().size()
						* getFingerprinter().size() * getIDF().size()
						* getMatcherVector().size() * getNumTrials()
						* totalTokenParams;
		}

		/// <summary>
		/// Built from the dataset path attribute, so it stays null when that attribute is absent;
		/// getPath holds the same location as a Path.
		/// </summary>
		public virtual java.io.File getDataSetPath()
		{
			return this.datasetPath;
		}

		public virtual java.util.List getDictionaryParameters()
		{
			return this.dictionaryParameters;
		}

		public virtual java.util.List getSampleParameters()
		{
			return this.sampleParameters;
		}

		public virtual java.util.List getTokenizerParameters()
		{
			return this.tokenizerParametersList;
		}

		public virtual java.util.Vector getIDF()
		{
			return this.IDFs;
		}

		public virtual java.util.List getFingerprinter()
		{
			return this.fingerprinters;
		}

		public virtual java.util.List getMatcherVector()
		{
			return this.matcherVector;
		}

		public virtual int getNumTrials()
		{
			return this.numberOfTrials;
		}

		public virtual string getDataSetDirectory()
		{
			return this.dataSet;
		}

		private void loadXMLConfig()
		{
			java.io.File file = new java.io.File(configFile);

			org.jdom.input.SAXBuilder builder = new org.jdom.input.SAXBuilder();
			// These three features turn off external general entities, external parameter entities
			// and the loading of an external DTD, so the parser reads only the given file.
			builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
			builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
			builder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);

			try
			{
				org.jdom.Document document = builder.build(file);

				org.jdom.Element rootNode = document.getRootElement();

				string attval = rootNode.getAttributeValue("threads");
				// A missing or empty threads attribute falls back to the JVM's available processor
				// count; any other value is parsed as an integer.
				numberOfTrialThreads = attval == null || attval.Length <= 0 ? java.lang.Runtime.getRuntime().availableProcessors() :java.lang.Integer.valueOf(attval).intValue();
				
				attval = rootNode.getAttributeValue("trials");
				// Values below 3, or a missing attribute, become 3: "2" gives 3 and "10" gives 10.
				// Text that is not a number is parsed anyway, so the parse exception is the one
				// that escapes.
				numberOfTrials =attval != null && java.lang.Integer.valueOf(attval).intValue() >= 3? java.lang.Integer.valueOf(attval).intValue():3;
				logger.log(java.util.logging.Level.INFO,(new java.lang.StringBuilder()).append("Number of trials ").append(numberOfTrials).toString());

				this.description = rootNode.getAttributeValue("description");
				if(this.description == null)
				{
					java.lang.System.err.println("Experiment: WARNING: Null description");
					logger.info("Warning Null Description");
				}

				// The plots block is read only when a plots child is found among the root's
				// content.
				if (rootNode.indexOf(rootNode.getChild("plots")) != -1)
				{
					plotsPath = rootNode.getChild("plots").getAttributeValue("path");
					java.util.List plotList = rootNode.getChild("plots").getChildren("plot");
					foreach(org.jdom.Element plotValue in plotList)
					{
						plots.add(java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_trim(plotValue.getAttributeValue("name"))));
						
						// Only plots named "mangler" (in any case) add their parameter to
						// manglerPlots; a missing parameter adds nothing.
						if(java.lang.String.instancehelper_equalsIgnoreCase(plotValue.getAttributeValue("name"), "mangler"))
							manglerPlots += plotValue.getAttributeValue("parameter") != null?java.lang.String.instancehelper_toLowerCase(plotValue.getAttributeValue("parameter"), java.util.Locale.ENGLISH) + " ":"";
					}
				}

				// read in randomSeeds
				java.util.List randomSeedsList = rootNode.getChildren("randomSeed");
				foreach(org.jdom.Element randomSeedValue in randomSeedsList)
				{
					randomSeeds.add(java.lang.Long.valueOf(randomSeedValue.getAttributeValue("seed")));
				}
				
				// This is checked after the clamp on trials, so trials="2" with two seeds fails:
				// trials has become 3.
				if(randomSeeds.size() != 0 && numberOfTrials != randomSeeds.size()) 
				{
					logger.info((new java.lang.StringBuilder()).append("Experiment: Number of trials does not match number of random seeds. Trials: ").append(numberOfTrials).append(" seeds size: ").append(randomSeeds.size()).toString());
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception((new java.lang.StringBuilder()).append("Experiment: Number of trials does not match number of random seeds. Trials: ").append(numberOfTrials).append(" seeds size: ").append(randomSeeds.size()).toString()));
				}
				
				// Dataset
				org.jdom.Element datasetNode = rootNode.getChild("dataset");
				dataSet = datasetNode.getAttributeValue("name");
				if(dataSet == null || dataSet.Length == 0) 
				{
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No dataset name provided"));
					logger.info("Experiment: No dataset name provided");
				}
				logger.log(java.util.logging.Level.INFO,(new java.lang.StringBuilder()).append("Dataset: ").append(dataSet).toString());

				// Without a path attribute, both datasetPath and path stay null, and the log line
				// below prints "null".
				string attribute = datasetNode.getAttributeValue("path");
				if(attribute != null)
				{
					datasetPath = new java.io.File(attribute);
					path = java.nio.file.FileSystems.getDefault().getPath(attribute, new string[0]);
				} 
				else 
				{
					logger.severe("No path to dataset provided");
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No path to dataset provided"));
				}

				logger.log(java.util.logging.Level.INFO,(new java.lang.StringBuilder()).append("datasetPath").append(datasetPath).toString());
				// Sample
				java.util.List sampleList = datasetNode.getChildren("sample");
				// One sample element can carry both count and percent, and each adds its own
				// entry, so a single element can add two sample settings.
				foreach(org.jdom.Element sampleValue in sampleList)
				{
					if(sampleValue.getAttributeValue("count") != null)
					{
						double sampleDouble = java.lang.Double.valueOf(sampleValue.getAttributeValue("count")).doubleValue();
						logger.info((new java.lang.StringBuilder()).append("[SampleParameter attribute] ").append(java.lang.Double.valueOf(sampleValue.getAttributeValue("count"))).toString());
						
						// A negative count is reported, while a count over 5000 only prints a
						// warning; in both cases the add at the end of this block still runs if
						// handleException returns.
						if(sampleDouble < 0.0)
						{
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: Negative sample counts"));
							logger.info("Experiment: Negative sample counts]");
						} 
						else if(sampleDouble > 5000)
						{
							java.lang.System.err.println("Experiment: Sample counts greater than 5000 can take a really long time when run with many manglers");
							logger.log(java.util.logging.Level.INFO,"LoadXMLConfig: Sample counts greater than 5000 can take a really long time when run with many manglers");
						}

						sampleParameters.add(java.lang.Double.valueOf(sampleDouble));
					}

					if(sampleValue.getAttributeValue("percent") != null) 
					{
						double percentdouble = java.lang.Double.valueOf(sampleValue.getAttributeValue("percent")).doubleValue();
						// The range is 1 to 100 inclusive. The stored value is the percent divided
						// by 1000.0, so 50 is stored as 0.05.
						if(percentdouble < 1.0 || percentdouble > 100.0) 
						{
							logger.severe("Sample Percentage out of range");
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: Sample percentage out of range"));
						}

						sampleParameters.add(java.lang.Double.valueOf(percentdouble / 1000.0));
					}

				}
				
				// Elements that have neither a count nor a percent add nothing, so a dataset that
				// has only such elements also arrives here.
				if(sampleParameters == null || sampleParameters.size() == 0)
				{
					logger.severe("No sample settings provided");
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No sample settings provided"));
				}


				// Dictionary
				org.jdom.Element dictionaryNode = datasetNode.getChild("dictionary");
				string languageValue = dictionaryNode.getAttributeValue("language");
				// With no language attribute, the language defaults to "english".
				language = languageValue == null ? "english" : languageValue;
				java.util.List dictionaryList = dictionaryNode.getChildren("create");
				
				foreach(org.jdom.Element dictionaryValue in dictionaryList)
				{
					if(dictionaryValue.getAttributeValue("count") != null) 
					{
						double dictDouble = java.lang.Double.valueOf(dictionaryValue.getAttributeValue("count")).doubleValue();
						// A count must be strictly positive: negative and zero counts are each
						// reported with their own message.
						if(dictDouble < 0.0)
						{
							logger.info("Negative dictionary counts");
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: Negative dictionary counts"));
						} 
						else if(dictDouble == 0.0) 
						{
							logger.info("Zero dictionary counts");
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: Zero dictionary counts"));
						}

						logger.info((new java.lang.StringBuilder()).append("[Dict File Size] ").append(dictDouble).toString());

						dictionaryParameters.add(java.lang.Double.valueOf(dictDouble));
						logger.info((new java.lang.StringBuilder()).append("dictionaryParams size ").append(dictionaryParameters.size()).toString());
					}

					if(dictionaryValue.getAttributeValue("percent") != null) 
					{
						double percentdouble = java.lang.Double.valueOf(dictionaryValue.getAttributeValue("percent")).doubleValue();
						if(percentdouble < 1.0 || percentdouble > 100.0)
						{
							logger.severe("Percentage out of range");
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: Dictionary percentage out of range"));
						}

						// Uses the same division by 1000.0 as sample percentages, so 20 is stored
						// as 0.02.
						dictionaryParameters.add(java.lang.Double.valueOf(percentdouble / 1000.0));
						logger.info((new java.lang.StringBuilder()).append("[Percent dictionary count] ").append(percentdouble / 1000.0).toString());
					}
				}
				
				if(dictionaryParameters == null || dictionaryParameters.size() == 0) 
				{
					logger.severe("No dictionary settings provided");
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No dictionary settings provided"));
				}

				if(dictionaryNode.getChild("IDF") != null) 
				{
					java.util.List idfList = dictionaryNode.getChildren("IDF");
					foreach(org.jdom.Element idfValue in idfList)
					{
						java.lang.Double minIDF = java.lang.Double.valueOf(idfValue.getAttributeValue("min"));
						java.lang.Double maxIDF = java.lang.Double.valueOf(idfValue.getAttributeValue("max"));
						
						// Equal values are rejected as well: min 0.5 with max 0.5 is reported and
						// is not added.
						if(minIDF.doubleValue() < maxIDF.doubleValue())
						{
							IDFs.add(new edu.quaromex.lorsatix.utility.Pair(minIDF, maxIDF));
						} 
						else 
						{
							logger.severe("IDF out of range");
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception((new java.lang.StringBuilder()).append("Experiment: The minimum IDF value (").append(minIDF).append(") is >= the maximum IDF value (").append(maxIDF).append(")").toString()));
						}
					}
				} 
				else 
				{
					IDFs.add(new edu.quaromex.lorsatix.utility.Pair(java.lang.Double.valueOf(0.0), java.lang.Double.valueOf(1.0)));
				}

				// Fingerprinters
				java.util.List fingerprinterList = rootNode.getChildren("fingerprinter");
				foreach(org.jdom.Element fingerprinterValue in fingerprinterList)
				{
					// The name attribute is stored as given, so an element without one adds a null
					// entry and still counts toward the non-empty check below.
					fingerprinters.add(fingerprinterValue.getAttributeValue("name"));
				}
				logger.info((new java.lang.StringBuilder()).append("[Fingerprinters] ").append(fingerprinters).toString());
				if(fingerprinters == null || fingerprinters.size() == 0) 
				{
					logger.severe("No Fingerprinter provided");
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No fingerprinter provided"));
				}

				// Matchers matcherVector
				java.util.List matcherList = rootNode.getChildren("matcher");
				foreach(org.jdom.Element matcherValue in matcherList) 
				{
					if(matcherValue.getAttributeValue("score") != null) 
					{
						matcherVector.add(new edu.quaromex.lorsatix.utility.Pair(matcherValue.getAttributeValue("name"), java.lang.Integer.valueOf(matcherValue.getAttributeValue("score"))));
					}
					else 
					{
						matcherVector.add(new edu.quaromex.lorsatix.utility.Pair(matcherValue.getAttributeValue("name"), java.lang.Integer.valueOf(0)));
					}
				}
				if(matcherVector == null || matcherVector.isEmpty()) 
				{
					logger.severe("No matcher provided");
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No matcher provided"));
				}
	
				// Tokenizers are read last, after every other axis has been filled.
				loadTokenizers(rootNode);
			} 
			catch(java.io.FileNotFoundException ex)
			{
				logger.severe("File Not found");
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
			}
			catch(java.io.UnsupportedEncodingException ex)
			{
				logger.severe("Unsuported Encoding Exception");
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
			}
			catch(org.jdom.JDOMException ex) 
			{
				logger.severe("JDomException");
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
			}
			catch(java.io.IOException ex) 
			{
				logger.severe("IOException");
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
			}
		}

		/// <summary>
		/// Turns each tokenizers element into one TokenizerParameters made of an ordered chain of
		/// tokenizer names, a list of mangler configurations and a list of splitter strings.
		/// </summary>
		private void loadTokenizers(org.jdom.Element rootElement)
		{
			java.util.List allTokenizersList = rootElement.getChildren("tokenizers");
			foreach(org.jdom.Element tokenizerValue in allTokenizersList) 
			{
				java.util.Vector combination = new java.util.Vector();
				java.util.Vector manglers = new java.util.Vector();
				java.util.Vector splitters = new java.util.Vector();
				java.util.List tokenizerList = tokenizerValue.getChildren("tokenizer");
				foreach(org.jdom.Element tokenValue in tokenizerList) 
				{
					string tokenName = tokenValue.getAttributeValue("name");
					// The first tokenizer of each chain must have "FileTokenizer" in its name. If
					// it does not, the error is reported and that element's splitters are skipped,
					// but its name is still added to the chain.
					if(combination.size() == 0 && !tokenName.Contains("FileTokenizer")) 
					{
						edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception((new java.lang.StringBuilder()).append("Experiment: First tokenizer (").append(tokenName).append(") must read from a file.").toString()));
					} 
					else 
					{
						// build splitters
						java.util.List splitterList = tokenValue.getChildren("splitter");
						foreach(org.jdom.Element splitterValue in splitterList) 
						{
							// Each splitter is stored as its name and value joined by one space,
							// for example "regex ,".
							splitters.add((new java.lang.StringBuilder()).append(splitterValue.getAttributeValue("name")).append(" ").append(splitterValue.getAttributeValue("value")).toString());
						}
					}

					// When a parameter attribute is present, it is appended to the name and the
					// mangler branch is skipped, even for a FileManglerTokenizer.
					if(tokenValue.getAttributeValue("parameter") != null) 
					{
						tokenName = (new java.lang.StringBuilder()).append(tokenName).append(" ").append(tokenValue.getAttributeValue("parameter")).toString();
					}
					else if(java.lang.String.instancehelper_equalsIgnoreCase(tokenName, "FileManglerTokenizer")) 
					{
						// build manglers (assume FileTokenizer)
						java.util.List manglersList = tokenValue.getChildren("manglers");

						// Each manglers element becomes one configuration string. Each mangler
						// contributes its name, and every mangler except "null" also adds
						// "-percent". For example, swap at 10 followed by null gives "swap-10
						// null".
						foreach(org.jdom.Element manglerVal in manglersList) 
						{
							java.util.List manglerList = manglerVal.getChildren("mangler");
							java.lang.StringBuilder manglerConfig = new java.lang.StringBuilder();
							foreach(org.jdom.Element manglerValue in manglerList) 
							{
								manglerConfig.append(" ").append(java.lang.String.instancehelper_trim(manglerValue.getAttributeValue("name")));
								if(!java.lang.String.instancehelper_equalsIgnoreCase(manglerValue.getAttributeValue("name"), "null")) 
								{
									manglerConfig.append("-").append(java.lang.String.instancehelper_trim(manglerValue.getAttributeValue("percent")));
								}
							}
							manglers.add(java.lang.String.instancehelper_trim(manglerConfig.toString()));
						}

						// Only a FileManglerTokenizer without a parameter needs manglers; other
						// tokenizers leave the mangler list as it is.
						if(manglers.size() == 0)
						{
							edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No manglers provided"));
						}
					}
					combination.add(java.lang.String.instancehelper_trim(tokenName));
				}
				
				// A "null" placeholder makes the splitter count 1, so a chain with no splitters
				// still counts its manglers in getTotalTrialCount.
				if(splitters.size() == 0)
				{
					splitters.add("null");
				}

				// Each tokenizers element yields one TokenizerParameters, which adds its manglers
				// times its splitters to the trial count.
				tokenizerParametersList.add(new edu.quaromex.lorsatix.tokenizers.TokenizerParameters(combination, manglers, splitters));
			}
			
			// Reported when the root has no tokenizers element at all.
			if(tokenizerParametersList.size() == 0) 
			{
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception("Experiment: No tokenizers provided"));
			}
		}

		public virtual java.nio.file.Path getPath()
		{
			return this.path;
		}

		static ExperimentConfReader()
		{
			// The logger is named after this class's fully qualified name, which is obtained
			// through the class literal.
			logger = java.util.logging.Logger.getLogger(ikvm.@internal.ClassLiteral<ExperimentConfReader>.Value.getName());
		}
	}
}
