using argparser;
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.fingerprinter;
using IKVM.Runtime;
using java.lang;
using java.util;

namespace sdtext
{
	using Paths = java.nio.file.Paths;


	public class ApiTest : CLIOptions
	{
		private API api;

		public virtual string readDoc(string fileName)
		{
			// The path is only checked for validity; no lines are read into the list, so this
			// returns an empty string.
			Paths.@get(fileName, new string[0]);
			ArrayList docAsList = new ArrayList();
			return listToString(docAsList);
		}

		private Vector readFileList(string fileName)
		{
			// As with readDoc, the path is only checked, and the returned list is always empty.
			Paths.@get(fileName, new string[0]);
			return new Vector();
		}

		/// <summary>
		/// Prints each token on its own line; an empty list prints nothing.
		/// </summary>
		private void tokenizeTester(List tokenList)
		{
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
				strBld.append(str);
			}
			return strBld.toString();
		}

		public ApiTest(string[] args) : base(args)
		{
			api = new API();
		}

		public virtual void runTest()
		{
			// Parses the command line first, because programName_ and the option holders are only
			// set after that.
			runProgram();
			string programName = programName_;
			switch (programName)
			{
				case "FINGERPRINTSTOTEXT":
					// printError is not followed by a return here, so the steps below still run
					// with whatever values are present.
					if (input.value == null || fingerprint.value == null)
					{
						CLIOptions.printError(global::sdtext.enums.CommandLineHelp.atr);
					}
					if (matcher.value == null)
					{
						matcher.value = "CosineSimilarityFingerprintMatcher";
					}
					// Negative scores, and anything not greater than zero, become 0; the double is
					// then cut to an int, so 72.9 becomes 72.
					minScore.value = (double) ((!(minScore.value > 0.0f)) ? 0.0f : minScore.value);
					string documentContent = readDoc(input.value);
					Vector fprVec = readFileList(fingerprint.value);
					api.cmpFingerprintsToText(ByteCodeHelper.d2i(minScore.value), matcher.value, documentContent, fprVec);
					break;
				case "COMPAREFINGTODIRECTORY":
					if (fingerprint.value == null || directory.value == null)
					{
						CLIOptions.printError(global::sdtext.enums.CommandLineHelp.ats);
					}
					if (matcher.value == null)
					{
						matcher.value = "CosineSimilarityFingerprintMatcher";
					}
					minScore.value = (double) ((!(minScore.value > 0.0f)) ? 0.0f : minScore.value);
					api.cmpFingerprintToDirectory(Integer.valueOf(ByteCodeHelper.d2i(minScore.value)), matcher.value, fingerprint.value, directory.value);
					break;
				case "CREATEDICTTRIM":
					// This checks the fingerprint holder itself, not its value, and the holder is
					// always set in the Arguments constructor.
					if (directory.value == null || fingerprint == null)
					{
						CLIOptions.printError(global::sdtext.enums.CommandLineHelp.atg);
					}
					// Values not greater than zero become 0.0, so an unset maxIDF is passed as
					// 0.0, not the 1.0 given in its help text.
					minIDF.value = (double) ((!(minIDF.value > 0.0f)) ? 0.0f : minIDF.value);
					maxIDF.value = (double) ((!(maxIDF.value > 0.0f)) ? 0.0f : maxIDF.value);
					api.createDictAndTrim(java.lang.Double.valueOf(minIDF.value), java.lang.Double.valueOf(maxIDF.value), config.value, directory.value, dictionary.value);
					break;
				case "BITVECTORFINGERPRINTER":
					api.createFingerprint(fingerprint.value, dictionary.value, output.value);
					break;
				case "TESTDICTIONARY":
					if (dictionary.value == null || directory.value == null)
					{
						CLIOptions.printError(global::sdtext.enums.CommandLineHelp.atu);
					}
					DictionaryTest baseDictTest = new DictionaryTest(dictionary.value);
					DictionaryTest newDictTest = new DictionaryTest(directory.value);
					// Tokenizers left in the base after removing the shared ones exist only there,
					// and are printed.
					if (baseDictTest.getTokenizers().removeAll(newDictTest.getTokenizers()))
					{
						tokenizeTester(baseDictTest.getTokenizers());
					}
					// The reverse difference runs only while base tokenizers remain, and its
					// removal takes away only what is still in the base list.
					if (baseDictTest.getTokenizers().size() > 0 && newDictTest.getTokenizers().removeAll(baseDictTest.getTokenizers()))
					{
						tokenizeTester(newDictTest.getTokenizers());
					}
					// "Dictionaries Match" is printed only when findMismatch returns true.
					if (newDictTest.findMismatch(baseDictTest.getDictionary(), baseDictTest.getFileName()).booleanValue())
					{
						java.lang.System.@out.println("Dictionaries Match");
					}
					break;
				case "TESTFINGERPRINT":
					// Needs at least two fingerprint paths; only the first two are compared.
					if (fingerprintVec.size() < 2)
					{
						CLIOptions.printError(global::sdtext.enums.CommandLineHelp.atv);
					}
					FingerprintTest firstFingerprint = new FingerprintTest(((StringHolder)fingerprintVec.get(0)).value);
					FingerprintTest secondFingerprint = new FingerprintTest(((StringHolder)fingerprintVec.get(1)).value);
					firstFingerprint.antlrBitSet(secondFingerprint.getFingerprint(), secondFingerprint.getDictionary());
					break;
				default:
					CLIOptions.printHelp();
					break;
			}
		}

		/// <summary>
		/// Entries are matched by key. Keys present only in the incoming map are never reported,
		/// and a size difference is printed as base minus incoming.
		/// </summary>
		public virtual void matchFingerprints(global::java.util.Map baseFingerprint, global::java.util.Map incomingFingerprint)
		{
			if (baseFingerprint.size() != incomingFingerprint.size())
			{
				java.lang.System.@out.println(string.Concat("Fingerprint sizes are different by " , (baseFingerprint.size() - incomingFingerprint.size())));
			}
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
