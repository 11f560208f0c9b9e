/*
 * Turns the command-line words into option values: the first word names the program to run, and
 * the rest are matched against option specs whose values land in holder fields, some inherited
 * from Arguments and three declared here. runProgram must run before any holder is read. With no
 * words at all, runProgram only sets the program name to HELP and leaves every holder unset. After
 * parsing, it copies the first fingerprint value into fingerprint and sets up logging from debug.
 * printHelp and printError build their usage text from CommandLineHelp entries.
 */
using argparser;
using enums;
using java.lang;

namespace sdtext
{
	/// <summary>
	/// Parses the command line: the program name first, then the options of Arguments and the
	/// ones the help adds (-t, -g, -b).
	/// </summary>
	public abstract class CLIOptions : Arguments
	{
		/// <summary>
		/// Kept untouched until runProgram reads it; args[0] is the program word and the rest are
		/// options.
		/// </summary>
		private readonly string[] args;
		/// <summary>
		/// Upper-cased first word, e.g. "scoreFingerprints" gives "SCOREFINGERPRINTS", or HELP when
		/// no words were given.
		/// </summary>
		internal string programName_;
		internal StringHolder targetFingerprint = new StringHolder();
		internal StringHolder sourceFingerprint = new StringHolder();
		internal BooleanHolder booleanValue = new BooleanHolder();

		public CLIOptions(string[] args)
		{
			this.args = args;
		}

		public virtual void runProgram()
		{
			if (args.Length == 0)
			{
				programName_ = "HELP";
				return;
			}
			programName_ = String.instancehelper_toUpperCase(args[0]);
			// The synopsis keeps the program word as typed, not upper-cased, so the parser's usage
			// line echoes what the user wrote.
			ArgParser parser = new ArgParser(string.Concat("sdtext ", args[0], " [OPTION]..."));
			parser.addOption(getInputSpec(), input);
			parser.addOption(getOutputSpec(), output);
			parser.addOption(getDictionarySpec(), dictionary);
			parser.addOption(getFingerprintSpec(), fingerprintVec);
			parser.addOption(getConfigSpec(), config);
			parser.addOption(getDebugSpec(), debug);
			parser.addOption(getDirectorySpec(), directory);
			parser.addOption(getMatcherSpec(), matcher);
			parser.addOption(getMinIdfSpec(), minIDF);
			parser.addOption(getMaxIdfSpec(), maxIDF);
			parser.addOption(getMinScoreSpec(), minScore);
			parser.addOption("-t,--targetFingerprint %s #the target fingerprint for scoreFingerprints", targetFingerprint);
			parser.addOption("-g,--sourceFingerprint %s #the source fingerprint for scoreFingerprints, or the graph file for Experiment", sourceFingerprint);
			parser.addOption("-b,--bool,--boolean %v #boolean value", booleanValue);
			// Matching starts at index 1 so the program word is never taken for an option; the
			// unmatched words returned are dropped, and the flags ask the parser to end the run on
			// a bad value or an unrecognized word.
			parser.matchAllArgs(args, 1, ArgParser.EXIT_ON_ERROR | ArgParser.EXIT_ON_UNMATCHED);
			// fingerprintVec gets one holder per occurrence of its option; only the first is used,
			// and with none, fingerprint keeps its earlier value.
			if (fingerprintVec.size() > 0)
			{
				fingerprint.value = ((StringHolder)fingerprintVec.get(0)).value;
			}
			// Runs after parsing so the parsed debug value is used; when that option was not
			// given, the value passed on is whatever debug already held.
			setLoggingLvl(debug.value);
		}

		/// <summary>
		/// Without -q logging is off; with it, records go to sdtext.log in that directory.
		/// </summary>
		internal override void setLoggingLvl(string loggingLvl)
		{
			// The empty name gives the root logger, so its level and handler reach every logger
			// that passes records up to it.
			java.util.logging.Logger root = java.util.logging.Logger.getLogger("");
			if (loggingLvl == null)
			{
				root.setLevel(java.util.logging.Level.OFF);
				return;
			}
			// The file is opened for appending, e.g. a value of "/tmp/run" writes to
			// "/tmp/run/sdtext.log"; each call adds one more handler.
			root.addHandler(new java.util.logging.FileHandler(new java.io.File(loggingLvl, "sdtext.log").getPath(), true));
			root.setLevel(java.util.logging.Level.ALL);
		}

		public static void printHelp()
		{
			java.lang.System.@out.println(CommandLineHelp.HELP.use);
			java.lang.System.@out.println("PROGRAMS:");
			foreach (CommandLineHelp program in CommandLineHelp.values())
			{
				if (program != CommandLineHelp.HELP)
				{
					// %-30s left-aligns the name in 30 columns, so a 17-character name is followed
					// by 13 spaces before its use text.
					java.lang.System.@out.println(String.format("%-30s%s", program.name, program.use));
				}
			}
			java.lang.System.@out.println(CommandLineHelp.HELP.options);
		}

		/// <summary>
		/// Prints the program's usage and options and ends the run.
		/// </summary>
		public static void printError(CommandLineHelp program)
		{
			// The message is the usage line, the use text on the next line, a blank line, then the
			// options; %n is the platform line separator.
			edu.quaromex.lorsatix.utility.ExceptionHandler.commandLineError(String.format("Usage: sdtext %s [OPTION]...%n%s%n%n%s", program.name, program.use, program.options));
		}
	}
}
