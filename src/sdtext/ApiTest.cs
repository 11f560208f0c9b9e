/*
 * Runs one command-line command, chosen by programName_, against the parsed option holders, and
 * mostly prints results to standard output. FINGERPRINTSTOTEXT and COMPAREFINGTODIRECTORY go
 * through an API instance. The other commands call the dictionary, tokenizer, fingerprinter,
 * matcher and experiment classes directly. runTest fills defaults for the matcher, the minimum
 * score and the IDF bounds before passing them on. matchFingerprints is a separate report that
 * compares two maps entry by entry.
 */
using argparser;
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.experiment;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.matcher;
using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace sdtext
{
	using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;
	using Paths = java.nio.file.Paths;


	public class ApiTest : CLIOptions
	{
		/// <summary>
		/// Holds the scores map that FINGERPRINTSTOTEXT fills and prints.
		/// </summary>
		private API api;

		public virtual string readDoc(string fileName)
		{
			// Lines are read with their line breaks, so words on adjacent lines stay apart.
			List docAsList = java.nio.file.Files.readAllLines(Paths.@get(fileName, new string[0]));
			for (int i = 0; i < docAsList.size(); i++)
			{
				// The last line gets a break too, so a file with lines a and b becomes "a\nb\n".
				docAsList.set(i, string.Concat((string)docAsList.get(i), "\n"));
			}
			return listToString(docAsList);
		}

		private Vector readFileList(string fileName)
		{
			// One fingerprint path a line; blank lines are skipped.
			Vector fileList = new Vector();
			global::java.util.Iterator lines = java.nio.file.Files.readAllLines(Paths.@get(fileName, new string[0])).iterator();
			while (lines.hasNext())
			{
				// Trimming before the length check also drops lines that hold only whitespace.
				string line = java.lang.String.instancehelper_trim((string)lines.next());
				if (line.Length > 0)
				{
					fileList.add(line);
				}
			}
			return fileList;
		}

		private void tokenizeTester(List tokenList)
		{
			// An empty list prints nothing; otherwise each entry goes on its own line.
			if (tokenList.size() > 0)
			{
				global::java.util.Iterator tokens = tokenList.iterator();
				while (true)
				{
					if (!tokens.hasNext())
					{
						break;
					}
					string token = (string)tokens.next();
					java.lang.System.@out.println(token);
				}
			}
		}

		private string listToString(List list)
		{
			StringBuilder strBld = new StringBuilder();
			global::java.util.Iterator items = list.iterator();
			while (true)
			{
				if (!items.hasNext())
				{
					break;
				}
				string str = (string)items.next();
				// Items are joined with no separator, so any breaks must already be in them, as
				// readDoc adds.
				strBld.append(str);
			}
			return strBld.toString();
		}

		/// <summary>
		/// Tokenizer configuration used when no config option is given, by CREATEDICTTRIM,
		/// TOKENIZEFILE and CREATEDICTIONARY.
		/// </summary>
		private const string DEFAULT_CONFIG = "doc/configuration_files/tokenizers_config.xml";

		/// <summary>
		/// Filled in at the start of runTest when no matcher is given, so the commands below
		/// receive a matcher name.
		/// </summary>
		private const string DEFAULT_MATCHER = "CosineSimilarityFingerprintMatcher";

		/// <summary>
		/// Prints each key's tokens, one a line.
		/// </summary>
		private void printTokenMap(global::java.util.Map tokenMap)
		{
			global::java.util.Iterator entries = tokenMap.entrySet().iterator();
			while (entries.hasNext())
			{
				// Each value must be a List; only the values are printed, and the keys are not
				// shown.
				global::java.util.Iterator tokens = ((List)((global::java.util.Map.Entry)entries.next()).getValue()).iterator();
				while (tokens.hasNext())
				{
					java.lang.System.@out.println(tokens.next());
				}
			}
		}

		private void writeOrPrintScores(CompareFingerprint scores)
		{
			// Without an output option the scores go to standard output.
			if (output.value != null)
			{
				scores.writeScores(output.value);
			}
			else
			{
				scores.printScores();
			}
		}

		private void writeOrPrint(string text, string fileName)
		{
			if (fileName == null)
			{
				// print, not println: the text is written exactly as given, with its own line
				// breaks.
				java.lang.System.@out.print(text);
				return;
			}
			// The file is written as UTF-8 and replaces any existing content.
			java.io.BufferedWriter writer = new java.io.BufferedWriter(new java.io.OutputStreamWriter(new java.io.FileOutputStream(fileName), "UTF-8"));
			writer.write(text);
			writer.close();
		}

		public ApiTest(string[] args) : base(args)
		{
			api = new API();
		}

		public virtual void runTest()
		{
			// Runs before any option holder below is read.
			runProgram();
			if (matcher.value == null)
			{
				matcher.value = DEFAULT_MATCHER;
			}
			switch (programName_)
			{
				case "FINGERPRINTSTOTEXT":
					if (input.value == null || fingerprint.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.FINGERPRINTSTOTEXT);
					}
					if (matcher.value == null)
					{
						matcher.value = "CosineSimilarityFingerprintMatcher";
					}
					// Scores not above zero, including negatives, become 0.0. d2i then truncates,
					// so 42.9 is passed as 42.
					minScore.value = (!(minScore.value > 0.0f)) ? 0.0f : minScore.value;
					string documentContent = readDoc(input.value);
					Vector fprVec = readFileList(fingerprint.value);
					// Prints the map of fingerprint file names to their scores above the
					// threshold.
					java.lang.System.@out.println(api.cmpFingerprintsToText(ByteCodeHelper.d2i(minScore.value), matcher.value, documentContent, fprVec));
					break;
				case "COMPAREFINGTODIRECTORY":
					if (fingerprint.value == null || directory.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.COMPAREFINGTODIR);
					}
					if (matcher.value == null)
					{
						matcher.value = "CosineSimilarityFingerprintMatcher";
					}
					minScore.value = (!(minScore.value > 0.0f)) ? 0.0f : minScore.value;
					api.cmpFingerprintToDirectory(Integer.valueOf(ByteCodeHelper.d2i(minScore.value)), matcher.value, fingerprint.value, directory.value);
					break;
				case "CREATEDICTTRIM":
					if (directory.value == null || dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.CREATEDICTTRIM);
					}
					// Values not greater than zero are taken as unset: minIDF becomes 0.0 and maxIDF
					// 1.0, as the help gives them.
					minIDF.value = (!(minIDF.value > 0.0f)) ? 0.0f : minIDF.value;
					maxIDF.value = (!(maxIDF.value > 0.0f)) ? 1.0f : maxIDF.value;
					api.createDictAndTrim(java.lang.Double.valueOf(minIDF.value), java.lang.Double.valueOf(maxIDF.value), config.value == null ? DEFAULT_CONFIG : config.value, directory.value, dictionary.value);
					break;
				case "BITVECTORFINGERPRINTER":
					if (input.value == null || dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.BITVECTORFINGERPRINTER);
					}
					// Here config is passed as the fingerprinter's output-fields setting, not as a
					// tokenizer configuration. A null output is passed through unchanged.
					api.createFingerprint(input.value, dictionary.value, output.value, config.value);
					break;
				case "TESTDICTIONARY":
					if (dictionary.value == null || directory.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.TESTDICTIONARY);
					}
					DictionaryTest baseDictTest = new DictionaryTest(dictionary.value);
					// The second DictionaryTest is built from the directory option.
					DictionaryTest newDictTest = new DictionaryTest(directory.value);
					// Copy taken before removeAll changes the base list, so the reverse difference
					// below uses the original entries.
					List baseTokenizers = new ArrayList(baseDictTest.getTokenizers());
					// removeAll returns true only when something was removed, so a list is printed
					// only when entries are left after the difference. This first step prints the
					// base entries that the new dictionary lacks.
					if (baseDictTest.getTokenizers().removeAll(newDictTest.getTokenizers()))
					{
						tokenizeTester(baseDictTest.getTokenizers());
					}
					// The reverse difference removes the base's tokenizers as they were before the
					// step above.
					if (newDictTest.getTokenizers().removeAll(baseTokenizers))
					{
						tokenizeTester(newDictTest.getTokenizers());
					}
					// The match message appears only when findMismatch returns true; otherwise
					// this step prints nothing more.
					if (newDictTest.findMismatch(baseDictTest.getDictionary(), baseDictTest.getFileName()).booleanValue())
					{
						java.lang.System.@out.println("Dictionaries Match");
					}
					break;
				case "TESTFINGERPRINT":
					if (fingerprintVec.size() < 2)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.TESTFINGERPRINT);
					}
					// Only the first two fingerprint options are used; any further ones are
					// ignored.
					FingerprintTest firstFingerprint = new FingerprintTest(((StringHolder)fingerprintVec.get(0)).value);
					FingerprintTest secondFingerprint = new FingerprintTest(((StringHolder)fingerprintVec.get(1)).value);
					firstFingerprint.antlrBitSet(secondFingerprint.getFingerprint(), secondFingerprint.getDictionary());
					break;
				case "TOKENIZEFILE":
					if (input.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.TOKENIZEFILE);
					}
					FileTokenizer fileTokenizer = new FileTokenizer();
					// Tokenizers must be added before tokenizeFile runs.
					fileTokenizer.addTokenizers(config.value == null ? DEFAULT_CONFIG : config.value);
					fileTokenizer.tokenizeFile(input.value);
					printTokenMap(fileTokenizer.getTokenVectorMap());
					break;
				case "ARABICFILETOKENIZER":
					if (input.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.ARABICFILETOKENIZER);
					}
					ArabicFileTokenizer arabicTokenizer = new ArabicFileTokenizer();
					arabicTokenizer.tokenize(input.value);
					printTokenMap(arabicTokenizer.getTokenVectorMap());
					break;
				case "CHINESEFILETOKENIZER":
					if (input.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.CHINESEFILETOKENIZER);
					}
					ChineseFileTokenizer chineseTokenizer = new ChineseFileTokenizer();
					chineseTokenizer.tokenize(input.value);
					printTokenMap(chineseTokenizer.getTokenVectorMap());
					break;
				case "CREATEDICTIONARY":
					if (directory.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.CREATEDICTIONARY);
					}
					Dictionary newDictionary = new Dictionary();
					// The dictionary path may be null here; the built dictionary is then written
					// to standard output.
					newDictionary.makeDictionary(config.value == null ? DEFAULT_CONFIG : config.value, directory.value, dictionary.value);
					if (dictionary.value == null)
					{
						newDictionary.stdOutDictionaryXML();
					}
					break;
				case "SHOWDICTIONARYSTATISTICS":
					if (dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.SHOWDICTIONARYSTATISTICS);
					}
					new Dictionary(dictionary.value).showStatistics();
					break;
				case "SHOWDICTIONARYTOKENS":
					if (dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.SHOWDICTIONARYTOKENS);
					}
					new Dictionary(dictionary.value).showTokens();
					break;
				case "TRIMDICTIONARY":
					if (dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.TRIMDICTIONARY);
					}
					// Only maxIDF gets a default here; minIDF is passed on as given, without
					// clamping.
					maxIDF.value = (!(maxIDF.value > 0.0f)) ? 1.0f : maxIDF.value;
					Dictionary trimDictionary = new Dictionary(dictionary.value);
					trimDictionary.trimByIDF(minIDF.value, maxIDF.value);
					// Without an output option, the trimmed dictionary overwrites the file it was
					// loaded from.
					trimDictionary.saveDictionaryXML(output.value == null ? dictionary.value : output.value);
					break;
				case "SCOREFINGERPRINTS":
					if (targetFingerprint.value == null || sourceFingerprint.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.SCOREFINGERPRINTS);
					}
					new ScoreFingerprints(matcher.value, targetFingerprint.value, sourceFingerprint.value).printMatch();
					break;
				case "EXTRACTFINGERPRINTDICTIONARY":
					if (fingerprint.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.EXTRACTFINGERPRINTDICTIONARY);
					}
					// Without an output option, the one-argument overload is used.
					if (output.value == null)
					{
						ExtractFingerprintDictionary.extractDictionaryXML(fingerprint.value);
					}
					else
					{
						ExtractFingerprintDictionary.extractDictionaryXML(fingerprint.value, output.value);
					}
					break;
				case "COMPAREFINGERPRINT":
					if (directory.value == null || fingerprint.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.COMPAREFINGERPRINT);
					}
					// Unlike the scoring commands above, minScore is not clamped here. d2i
					// truncates toward zero, so -3.7 becomes -3.
					CompareFingerprint compareFingerprint = new CompareFingerprint(matcher.value, fingerprint.value, directory.value, ByteCodeHelper.d2i(minScore.value), dictionary.value);
					compareFingerprint.compareFingerprintDirectory();
					writeOrPrintScores(compareFingerprint);
					break;
				case "COMPAREDIRECTORY":
					if (directory.value == null || dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.COMPAREDIRECTORY);
					}
					// Here the fingerprint option names a fingerprinter class, not a file;
					// BitVectorFingerprinter is the default.
					string fingerprinterName = fingerprint.value == null ? "BitVectorFingerprinter" : fingerprint.value;
					// The string nSquared is passed where a fingerprint file otherwise goes. The
					// object then supplies the dictionary, file lister, scores map and thread
					// count used below.
					CompareFingerprint compareDirectory = new CompareFingerprint(matcher.value, "nSquared", directory.value, ByteCodeHelper.d2i(minScore.value), dictionary.value);
					List directoryFingerprints = new BulkFingerprinter(compareDirectory.dictionary, fingerprinterName).computeAllFingerprints(fingerprinterName, compareDirectory.dictionary, compareDirectory.fileLister);
					// The BulkMatcher receives compareDirectory's scores map, and
					// writeOrPrintScores then reports through compareDirectory.
					new BulkMatcher(matcher.value, compareDirectory.scores, compareDirectory.maxThread).compareAllFingerprints(directoryFingerprints);
					writeOrPrintScores(compareDirectory);
					break;
				case "EXPERIMENT":
					if (config.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.EXPERIMENT);
					}
					Experiment experiment = new Experiment(config.value);
					experiment.runExperiment();
					// The output file is set after runExperiment but before printResults. The
					// source fingerprint option is reused as the argument for graphResults.
					if (output.value != null)
					{
						experiment.setOutputFile(output.value);
					}
					experiment.printResults();
					if (sourceFingerprint.value != null)
					{
						experiment.graphResults(sourceFingerprint.value);
					}
					break;
				case "SDHASHFINGERPRINTER":
					if (input.value == null || dictionary.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.SDHASHFINGERPRINTER);
					}
					// Prints one sdhash line for each computed fingerprint.
					global::java.util.Iterator digests = new SdhashFingerprinter(dictionary.value).computeFingerprint(input.value).iterator();
					while (digests.hasNext())
					{
						java.lang.System.@out.println(((Fingerprint)digests.next()).getSdhash());
					}
					break;
				case "EXPERIMENTN2":
					if (directory.value == null)
					{
						CLIOptions.printError(global::enums.CommandLineHelp.EXPERIMENTN2);
					}
					ArrayList n2Fingerprints = new ArrayList();
					// Every entry in the directory is loaded as a fingerprint file, and all of its
					// fingerprints are added.
					foreach (java.io.File fingerprintFile in new java.io.File(directory.value).listFiles())
					{
						n2Fingerprints.addAll(new Fingerprinter(fingerprintFile.getPath(), null).getBase64Fingerprints());
					}
					// Uses a new synchronized sorted map and one thread for each available
					// processor.
					BulkMatcher n2Matcher = new BulkMatcher(matcher.value, Collections.synchronizedSortedMap(new TreeMap()), Runtime.getRuntime().availableProcessors());
					// The boolean option switches on the matcher's standard output updates.
					if (booleanValue.value)
					{
						n2Matcher.updateStdOut();
					}
					StringBuilder n2Scores = new StringBuilder();
					global::java.util.Iterator n2Pairs = n2Matcher.compareAllFingerprints(n2Fingerprints).iterator();
					while (n2Pairs.hasNext())
					{
						Pair n2Pair = (Pair)n2Pairs.next();
						// Each pair becomes one A|B line, ending in the platform line separator.
						n2Scores.append(String.format("%s|%s%n", n2Pair.getA(), n2Pair.getB()));
					}
					writeOrPrint(n2Scores.toString(), output.value);
					break;
				default:
					// Unknown program names print the help.
					CLIOptions.printHelp();
					break;
			}
		}

		public virtual void matchFingerprints(global::java.util.Map baseFingerprint, global::java.util.Map incomingFingerprint)
		{
			if (baseFingerprint.size() != incomingFingerprint.size())
			{
				// The difference is base minus incoming: sizes 10 and 7 print 3, and sizes 7 and
				// 10 print -3.
				java.lang.System.@out.println(string.Concat("Fingerprint sizes are different by " , (baseFingerprint.size() - incomingFingerprint.size())));
			}
			// Only the base's keys are walked, so keys found only in the incoming map are not
			// reported.
			global::java.util.Iterator entries = baseFingerprint.entrySet().iterator();
			while (true)
			{
				if (!entries.hasNext())
				{
					break;
				}
				global::java.util.Map.Entry element = (global::java.util.Map.Entry)entries.next();
				if (incomingFingerprint.containsKey(element.getKey()))
				{
					// Values must be strings. String.compareTo makes the test an exact,
					// case-sensitive equality.
					if (java.lang.String.instancehelper_compareTo((string)incomingFingerprint.get(element.getKey()), (string) element.getValue()) != 0)
					{
						java.lang.System.@out.println("Fingerprints have the same position,");
						java.lang.System.@out.println(string.Concat("But different words in each place " , (string) element.getValue()));
					}
					else
					{
						java.lang.System.@out.println(string.Concat("Fingerprints both contain: " , (string) element.getValue()));
					}
				}
				else
				{
					java.lang.System.@out.println(string.Concat("Fingerprint is missing: " , (string) element.getValue()));
				}
			}
		}
	}
}
