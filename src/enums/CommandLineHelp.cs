/*
 * Defines a Java-style enumeration, exposed to .NET through IKVM, with 21 constants. Each constant
 * carries the help text for one command-line program: a program name, a use line and a block of
 * option lines. The static constructor builds every constant in ordinal order, joining its text
 * with Java's String.format. It then records them all in a private array, which values() copies
 * and valueOf searches through java.lang.Enum. A nested .NET enum repeats the same constant names
 * with the same ordinal numbers.
 */
using ikvm.@internal;
using IKVM.Attributes;
using java.lang;
using java.lang.annotation;
using System.Runtime.CompilerServices;

#nullable disable
namespace enums
{
  /// <summary>
  /// The Signature and Modifiers attributes describe this class to Java code as a final enum
  /// extending Enum&lt;CommandLineHelp&gt;. Being sealed, it cannot gain further constants through
  /// subclassing.
  /// </summary>
  [Signature("Ljava/lang/Enum<Lenums/CommandLineHelp;>;")]
  [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Super | Modifiers.Enum)]
  [System.Serializable]
  public sealed class CommandLineHelp : Enum
  {
    /// <summary>
    /// Each constant is declared to Java as a public static final enum field, although C# sees it
    /// as internal. .NET code reaches it through the upper-case property of the same name further
    /// down. The static constructor assigns all of them before any member of the class can be read.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp help;
    /// <summary>
    /// Ordinal 1. Its program name, TokenizeFile, is the PROGRAM word that the HELP usage text
    /// shows in its examples.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp tokenizeFile;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp arabicFileTokenizer;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp chineseFileTokenizer;
    /// <summary>
    /// Ordinal 4. It shares its use text word for word with createDictTrim, so the two can be told
    /// apart only by constant, name or options.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp createDictionary;
    /// <summary>
    /// Ordinal 5. Same use text as createDictionary, but its options add the normalized IDF bounds
    /// -l and -h.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp createDictTrim;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp showDictionaryStatistics;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp showDictionaryTokens;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp trimDictionary;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp bitVectorFingerprinter;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp scoreFingerprints;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp extractFingerprintDictionary;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp compareFingerprint;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp compareDirectory;
    /// <summary>
    /// Ordinal 14. This is the only constant whose options include -g as a graph file rather than a
    /// source fingerprint.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp experiment;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp sdhashFingerprinter;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp fingerprintsToText;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp compareFingToDir;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp testDictionary;
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp testFingerprint;
    /// <summary>
    /// Ordinal 20, the highest. The allValues array has 21 slots, so that ordinals 0 through 20
    /// each get one.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    internal static CommandLineHelp experimentN2;
    /// <summary>
    /// Program name shown to the user, such as "TokenizeFile" for ordinal 1 or "SDText" for HELP.
    /// It is separate from the upper-case constant name held by java.lang.Enum, such as
    /// "TOKENIZEFILE".
    /// </summary>
    internal string nameValue;
    /// <summary>
    /// One-line description of the program. For HELP it is instead a four-line usage block, with
    /// lines joined by a space and the line separator that %n produces.
    /// </summary>
    internal string useValue;
    /// <summary>
    /// Option lines already joined by String.format into one string, each line separated from the
    /// next by a space and the platform line separator. Callers can print it without further
    /// formatting.
    /// </summary>
    internal string optionsValue;
    /// <summary>
    /// Every constant in ordinal order, so index i holds the constant whose ordinal is i. It is
    /// kept private and handed out through values() only as a copy.
    /// </summary>
    [Modifiers(Modifiers.Private | Modifiers.Final | Modifiers.Static | Modifiers.Synthetic)]
    private static CommandLineHelp[] allValues;

    /// <summary>
    /// constantName and ordinal go to java.lang.Enum, which backs its name(), ordinal() and the
    /// lookup done by valueOf. The remaining three strings are the help texts. The constructor is
    /// private, so instances come from the static constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [Signature("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V")]
    [LineNumberTable(new byte[] {160, 160, 106, 103, 104, 104})]
    private CommandLineHelp(string constantName, int ordinal, string programName, string programUse, string programOptions)
      : base(constantName, ordinal)
    {
      // These assignments fill the backing fields of the name, use and options properties. The
      // name property therefore returns this program name, not the constant name held by the base
      // class: for example, HELP.name gives "SDText", not "HELP".
      this.nameValue = programName;
      this.useValue = programUse;
      this.optionsValue = programOptions;
      System.GC.KeepAlive(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(9)]
    public static CommandLineHelp[] values()
    {
      // Clone gives each caller a fresh array. Writing into it, for example setting element 2
      // (ARABICFILETOKENIZER) to null, leaves allValues and the next values() result unchanged.
      return (CommandLineHelp[]) CommandLineHelp.allValues.Clone();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [LineNumberTable(9)]
    public static CommandLineHelp valueOf(string name)
    {
      // java.lang.Enum.valueOf matches the constant name exactly and case-sensitively.
      // valueOf("TOKENIZEFILE") returns tokenizeFile. valueOf("TokenizeFile"), the program name,
      // matches no constant and throws IllegalArgumentException.
      return (CommandLineHelp) Enum.valueOf(ClassLiteral<CommandLineHelp>.Value, name);
    }

    /// <summary>
    /// Builds the constants strictly in ordinal order and only then fills allValues; since that
    /// array reads the fields, building it earlier would store nulls. In each String.format call,
    /// every %s takes the next array element in turn and %n emits the platform line separator. A
    /// format with more %s than elements throws MissingFormatArgumentException and fails class
    /// initialization. A format with fewer %s silently drops the extra elements, so adding an
    /// option line needs a new %s as well.
    /// </summary>
    [LineNumberTable(new byte[] {159, 156, byte.MaxValue, 160, 144, 95, byte.MaxValue, 35, 73, byte.MaxValue, 27, 74, byte.MaxValue, 27, 75, byte.MaxValue, 43, 75, byte.MaxValue, 59, 77, byte.MaxValue, 27, 72, byte.MaxValue, 27, 73, byte.MaxValue, 51, 76, byte.MaxValue, 52, 76, byte.MaxValue, 44, 77, byte.MaxValue, 36, 77, byte.MaxValue, 68, 76, byte.MaxValue, 68, 81, byte.MaxValue, 44, 75, byte.MaxValue, 44, 74, byte.MaxValue, 52, 75, byte.MaxValue, 52, 75, byte.MaxValue, 28, 72, byte.MaxValue, 28, 73, byte.MaxValue, 44, 159, 10})]
    static CommandLineHelp()
    {
      // HELP's options format opens with %n and has "%n %n" after OPTIONS:. Traced, the block
      // starts with a line break, then "OPTIONS:", then a line holding a single space, then the
      // first flag line. The 18 %s slots match the 18 strings in the array.
      CommandLineHelp.help = new CommandLineHelp(nameof (HELP), 0, "SDText", String.format("%s %n%s %n%s %n%s", new string[4]
      {
        "Usage: java -jar sdtext.jar PROGRAM [OPTION]...",
        "Run PROGRAM with specified OPTION(s).",
        "Example: sdtext TokenizeFile -i document.txt -c tokenizers.xml",
        "Example: sdtext TokenizeFile --input document.txt --config tokenizers.xml"
      }), String.format("%n%s%n %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s %n%s", new string[18]
      {
        "OPTIONS:",
        "-i, --input                 filename to read for input",
        "-c, --config                filename of configuration file",
        "-o, --output                filename to write output",
        "-d, --dictionary            filename containing dictionary",
        "-f, --fingerprint           filename containing fingerprint",
        "-t, --targetFingerprint     the target fingerprint for scoreFingerprints",
        "-g, --sourceFingerprint     the source fingerprint for scoreFingerprints",
        "-p, --directory             path to a directory",
        "-m, --matcher               name of matcher to use",
        "-n, --dataset               name of database to use",
        "-l, --min-idf               minimum normalized IDF (0.0 - 1.0) to consider in dictionary, default = 0.0",
        "-h, --max-idf               maximum normalized IDF (0.0 - 1.0) to consider in dictionary, default = 1.0",
        "-s, --min-score             minimum score (0-100) needed to output, default = 0",
        "-b, --bool                  boolean value",
        "-a, --action                \"show\" matches on screen or \"insert\" matches into database",
        "-q, --debug                 path to the directory to save log file, without this/by default logging is turned off",
        "-h, --help                  display help menu"
      }));
      // Three strings fill three %s. The result is the -i line, a space, a line separator, the -c
      // line, a space, a line separator, then the -q line with nothing after it.
      CommandLineHelp.tokenizeFile = new CommandLineHelp(nameof (TOKENIZEFILE), 1, "TokenizeFile", "Tokenizes a text file and prints the resulting tokens to the the screen", String.format("%s %n%s %n%s", new string[3]
      {
        "-i, --input          filename of document to split into tokens",
        "-c, --config         optional: filename of tokenizer configuration file, default = doc/configuration_files/tokenizers_config.xml",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      CommandLineHelp.arabicFileTokenizer = new CommandLineHelp(nameof (ARABICFILETOKENIZER), 2, "ArabicFileTokenizer", "Tokenizes an Arabic text file and prints the resulting tokens to the the screen", String.format("%s %n%s", new string[2]
      {
        "-i, --input          filename of Arabic language document to split into tokens",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Same two option lines as ARABICFILETOKENIZER except for the language named in the -i
      // description.
      CommandLineHelp.chineseFileTokenizer = new CommandLineHelp(nameof (CHINESEFILETOKENIZER), 3, "ChineseFileTokenizer", "Tokenizes a Chinese text file into single characters and using a probabilistic model to group characters and prints both sets of resulting tokens to the the screen", String.format("%s %n%s", new string[2]
      {
        "-i, --input          filename of Chinese language document to split into tokens",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Four lines and four %s. Here -d is marked optional and defaults to standard output, unlike
      // the -d line of CREATEDICTTRIM.
      CommandLineHelp.createDictionary = new CommandLineHelp(nameof (CREATEDICTIONARY), 4, "CreateDictionary", "Creates a dictionary from the specified directory using the provided tokenizers", String.format("%s %n%s %n%s %n%s", new string[4]
      {
        "-p, --directory      directory to create the dictionary from",
        "-c, --config         optional: filename of the tokenizer configuration file, default = doc/configuration_files/tokenizers_config.xml",
        "-d, --dictionary     optional: filename to write the dictionary, default = standard output",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Six strings fill six %s. The -l and -h lines bound the normalized IDF to 0.0 through 1.0,
      // with defaults of 0.0 and 1.0.
      CommandLineHelp.createDictTrim = new CommandLineHelp(nameof (CREATEDICTTRIM), 5, "CreateDictTrim", "Creates a dictionary from the specified directory using the provided tokenizers", String.format("%s %n%s %n%s %n%s %n%s %n%s", new string[6]
      {
        "-p, --directory      directory to create the dictionary from",
        "-d, --dictionary     filename containing the dictionary that will be created",
        "-c, --config         optional: filename of the tokenizer configuration file, default = doc/configuration_files/tokenizers_config.xml",
        "-l, --min-idf        minimum normalized IDF (0.0 - 1.0) to consider in dictionary, default = 0.0",
        "-h, --max-idf        maximum normalized IDF (0.0 - 1.0) to consider in dictionary, default = 1.0",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // SHOWDICTIONARYSTATISTICS and SHOWDICTIONARYTOKENS have identical option lines and differ
      // only in name and use.
      CommandLineHelp.showDictionaryStatistics = new CommandLineHelp(nameof (SHOWDICTIONARYSTATISTICS), 6, "ShowDictionaryStatistics", "Prints statistics for a dictionary", String.format("%s %n%s", new string[2]
      {
        "-d, --dictionary     filename containing the dictionary to show",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      CommandLineHelp.showDictionaryTokens = new CommandLineHelp(nameof (SHOWDICTIONARYTOKENS), 7, "ShowDictionaryTokens", "Prints dictionary tokens and their frequencies, IDFs, and normalized IDFs", String.format("%s %n%s", new string[2]
      {
        "-d, --dictionary     filename containing the dictionary to show",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Five lines. Per the use text, the -l and -h range, by default the whole 0.0 to 1.0,
      // decides which tokens stay in the trimmed dictionary.
      CommandLineHelp.trimDictionary = new CommandLineHelp(nameof (TRIMDICTIONARY), 8, "TrimDictionary", "Trims a dictionary by removing any token that is outside a range of normalized IDFs", String.format("%s %n%s %n%s %n%s %n%s", new string[5]
      {
        "-d, --dictionary     filename containing the dictionary to trim",
        "-l, --min-idf        minimum normalized IDF (0.0 - 1.0) to keep in trimmed dictionary, default = 0.0",
        "-h, --max-idf        maximum normalized IDF (0.0 - 1.0) to keep in trimmed dictionary, default = 1.0",
        "-o, --output         optional: filename to write the trimmed dictionary",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      CommandLineHelp.bitVectorFingerprinter = new CommandLineHelp(nameof (BITVECTORFINGERPRINTER), 9, "BitVectorFingerprinter", "Creates a bit vector fingerprint representing the presence or absence of terms in a particular dictionary", String.format("%s %n%s %n%s %n%s %n%s", new string[5]
      {
        "-i, --input          filename of the document to fingerprint",
        "-d, --dictionary     filename containing the dictionary to use",
        "-c, --config         optional: filename containing the output configuration file",
        "-o, --output         optional: filename to write the XML output",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Here the two fingerprints come in through -t and -g rather than -f, matching how the HELP
      // options describe those two flags.
      CommandLineHelp.scoreFingerprints = new CommandLineHelp(nameof (SCOREFINGERPRINTS), 10, "ScoreFingerprints", "Compares two XML fingerprints and provides a score for their degree of similarity", String.format("%s %n%s %n%s %n%s", new string[4]
      {
        "-m, --matcher              matcher name to score the fingerprints, default = CosineSimilarityFingerprintMatcher",
        "-t, --targetFingerprint    filename containing fingerprint",
        "-g, --sourceFingerprint    filename containing fingerprint",
        "-q, --debug                optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      CommandLineHelp.extractFingerprintDictionary = new CommandLineHelp(nameof (EXTRACTFINGERPRINTDICTIONARY), 11, "ExtractFingerprintDictionary", "Extracts a dictionary from a fingerprint digest and writes it to a new dictionary file", String.format("%s %n%s %n%s", new string[3]
      {
        "-f, --fingerprint    filename containing the fingerprint and its dictionary to extract",
        "-o, --output         optional: filename to write the extracted dictionary, default = standard output",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Seven lines and seven %s. The -d line explains that a dictionary is needed only when the
      // fingerprint file has neither a full dictionary nor a link to one.
      CommandLineHelp.compareFingerprint = new CommandLineHelp(nameof (COMPAREFINGERPRINT), 12, "CompareFingerprint", "Outputs a list of files and their scores, comparing a given fingerprint to a directory of files", String.format("%s %n%s %n%s %n%s %n%s %n%s %n%s ", new string[7]
      {
        "-p, --directory         directory path to compare",
        "-f, --fingerprint       filename containing fingerprint",
        "-d, --dictionary        optional: filename containing the dictionary to use; only needed if the fingerprint file does not contain a full dictionary or a link to a dictionary in the file system",
        "-m, --matcher           optional: matcher name to make comparison, default = CosineSimilarityFingerprintMatcher",
        "-o, --output            optional: filename to write output",
        "-s, --min-score         optional: minimum score (0-100) needed to output a file, default = 0",
        "-q, --debug             optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      CommandLineHelp.compareDirectory = new CommandLineHelp(nameof (COMPAREDIRECTORY), 13, "CompareDirectory", "Outputs a list of files and their scores using n^2 comparison", String.format("%s %n%s %n%s %n%s %n%s %n%s %n%s", new string[7]
      {
        "-p, --directory         directory path to compare",
        "-d, --dictionary        filename containing the dictionary to use; only needed if the fingerprint file does not contain a full dictionary or a link to a dictionary in the file system",
        "-o, --output            optional: filename to write output",
        "-s, --min-score         optional: minimum score (0-100) needed to output a file, default = 0",
        "-m, --matcher           optional: matcher name to make comparison GoogleFingerprintMatcher or (default) CosineSimilarityFingerprintMatcher",
        "-f  --fingerprint       optional: filename containing fingerprint, default = BitVectorFingerprinter",
        "-q, --debug             optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // Four lines. This is the only program whose options list a -g graph output.
      CommandLineHelp.experiment = new CommandLineHelp(nameof (EXPERIMENT), 14, "Experiment", "Outputs results from multiple runs with different experiment settings", String.format("%s %n%s %n%s %n%s", new string[4]
      {
        "-c, --config         filename of the experiment configuration file",
        "-o, --output         optional: filename to write output",
        "-g, --graph          optional: filename to write graph",
        "-q, --debug          optional: path to the directory to save log file; otherwise stored in the present working directory"
      }));
      // From here on, the constant names are written as string literals instead of nameof. Both
      // forms produce the same upper-case text, for example "SDHASHFINGERPRINTER", which is what
      // valueOf matches.
      CommandLineHelp.sdhashFingerprinter = new CommandLineHelp("SDHASHFINGERPRINTER", 15, "SdhashFingerprinter", "Creates a SDHash fingerprint representing the presence or absence of terms in a particular dictionary", String.format("%s %n%s %n%s %n%s", new string[4]
      {
        "-d, --dictionary     filename containing the dictionary to use",
        "-s, --min-score         optional: minimum score (0-100) needed to output a file, default = 0",
        "-c, --config         optional: Tokenizer Configuration file, default = doc/configuration_files/tokenizers_config.xml",
        "-q, --debug          optional: the level of debug output that should be recorded"
      }));
      CommandLineHelp.fingerprintsToText = new CommandLineHelp("FINGERPRINTSTOTEXT", 16, "FingerprintsToText", "Creates a fingerprint from text and compares it to a list of fingerprints", String.format("%s %n%s %n%s %n%s %n%s", new string[5]
      {
        "-f, --fingerprint    filename containing the dictionary to use",
        "-i, --input          Input file to run the fingerprinter on",
        "-s, --min-score      Input file to run the fingerprinter on",
        "-m, --matcher        optional: matcher name to score the N2 fingerprints, default = CosineSimilarityFingerprintMatcher ",
        "-q, --debug          optional: the level of debug output that should be recorded"
      }));
      CommandLineHelp.compareFingToDir = new CommandLineHelp("COMPAREFINGTODIR", 17, "CompareFingToDirectory", "Creates a fingerprint from text and compares it to a list of fingerprints", String.format("%s %n%s %n%s %n%s %n%s", new string[5]
      {
        "-f, --fingerprint    filename containing the dictionary to use",
        "-p, --directory         directory path to compare",
        "-s, --min-score      Input file to run the fingerprinter on",
        "-m, --matcher        optional: matcher name to score the N2 fingerprints, default = CosineSimilarityFingerprintMatcher ",
        "-q, --debug          optional: the level of debug output that should be recorded"
      }));
      // Two strings fill two %s. Unlike most constants, this one has no -q debug line.
      CommandLineHelp.testDictionary = new CommandLineHelp("TESTDICTIONARY", 18, "TestDictionary", "Compares two dictionaries to determine if tokens, IDF range is the same", String.format("%s %n%s", new string[2]
      {
        "-d, --dictionary    filename containing the dictionary to use",
        "-p, --dictionary2   filename containing the dictionary to use"
      }));
      CommandLineHelp.testFingerprint = new CommandLineHelp("TESTFINGERPRINT", 19, "TestFingerprint", "Compares two Fingerprints to determine if they are the same", String.format("%s %n%s", new string[2]
      {
        "-f, --fingerprint   filename containing the fingerprint to test",
        "-d, --dictionary    [optional] filename containing the dictionary to use"
      }));
      // Four lines. The -b flag is described as printing scores to standard output as they are
      // computed.
      CommandLineHelp.experimentN2 = new CommandLineHelp("EXPERIMENTN2", 20, "ExperimentN2", "Outputs results from multiple runs with different experiment settings and optionally stores them in a database", String.format("%s %n%s %n%s %n%s", new string[4]
      {
        "-p, --directory      directory path to compare",
        "-m, --matcher        optional: matcher name to score the N2 fingerprints, default = CosineSimilarityFingerprintMatcher ",
        "-b, --boolean        optional: print scores to standard output as they are computed ",
        "-o, --output         optional: filename to write output"
      }));
      // The order here must equal the ordinals passed above, because values() hands out this
      // order. Code indexing by ordinal expects the index and ordinal() to agree.
      CommandLineHelp.allValues = new CommandLineHelp[21]
      {
        CommandLineHelp.help,
        CommandLineHelp.tokenizeFile,
        CommandLineHelp.arabicFileTokenizer,
        CommandLineHelp.chineseFileTokenizer,
        CommandLineHelp.createDictionary,
        CommandLineHelp.createDictTrim,
        CommandLineHelp.showDictionaryStatistics,
        CommandLineHelp.showDictionaryTokens,
        CommandLineHelp.trimDictionary,
        CommandLineHelp.bitVectorFingerprinter,
        CommandLineHelp.scoreFingerprints,
        CommandLineHelp.extractFingerprintDictionary,
        CommandLineHelp.compareFingerprint,
        CommandLineHelp.compareDirectory,
        CommandLineHelp.experiment,
        CommandLineHelp.sdhashFingerprinter,
        CommandLineHelp.fingerprintsToText,
        CommandLineHelp.compareFingToDir,
        CommandLineHelp.testDictionary,
        CommandLineHelp.testFingerprint,
        CommandLineHelp.experimentN2
      };
    }

    /// <summary>
    /// These upper-case properties return the same instances as the internal fields. HideFromJava
    /// keeps the getters out of the Java view, where the fields themselves are the constants.
    /// </summary>
    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp HELP
    {
      [HideFromJava] get
      {
        // Returns the instance built with ordinal 0, whose name is "SDText" rather than a program
        // that can be run.
        return CommandLineHelp.help;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp TOKENIZEFILE
    {
      [HideFromJava] get
      {
        return CommandLineHelp.tokenizeFile;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp ARABICFILETOKENIZER
    {
      [HideFromJava] get
      {
        return CommandLineHelp.arabicFileTokenizer;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp CHINESEFILETOKENIZER
    {
      [HideFromJava] get
      {
        return CommandLineHelp.chineseFileTokenizer;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp CREATEDICTIONARY
    {
      [HideFromJava] get
      {
        return CommandLineHelp.createDictionary;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp CREATEDICTTRIM
    {
      [HideFromJava] get
      {
        return CommandLineHelp.createDictTrim;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp SHOWDICTIONARYSTATISTICS
    {
      [HideFromJava] get
      {
        return CommandLineHelp.showDictionaryStatistics;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp SHOWDICTIONARYTOKENS
    {
      [HideFromJava] get
      {
        return CommandLineHelp.showDictionaryTokens;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp TRIMDICTIONARY
    {
      [HideFromJava] get
      {
        return CommandLineHelp.trimDictionary;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp BITVECTORFINGERPRINTER
    {
      [HideFromJava] get
      {
        return CommandLineHelp.bitVectorFingerprinter;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp SCOREFINGERPRINTS
    {
      [HideFromJava] get
      {
        // Returns ordinal 10; its options take two fingerprint files through -t and -g.
        return CommandLineHelp.scoreFingerprints;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp EXTRACTFINGERPRINTDICTIONARY
    {
      [HideFromJava] get
      {
        return CommandLineHelp.extractFingerprintDictionary;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp COMPAREFINGERPRINT
    {
      [HideFromJava] get
      {
        return CommandLineHelp.compareFingerprint;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp COMPAREDIRECTORY
    {
      [HideFromJava] get
      {
        // Returns ordinal 13; its use text describes an n^2 comparison across the directory.
        return CommandLineHelp.compareDirectory;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp EXPERIMENT
    {
      [HideFromJava] get
      {
        return CommandLineHelp.experiment;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp SDHASHFINGERPRINTER
    {
      [HideFromJava] get
      {
        return CommandLineHelp.sdhashFingerprinter;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp FINGERPRINTSTOTEXT
    {
      [HideFromJava] get
      {
        return CommandLineHelp.fingerprintsToText;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp COMPAREFINGTODIR
    {
      [HideFromJava] get
      {
        return CommandLineHelp.compareFingToDir;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp TESTDICTIONARY
    {
      [HideFromJava] get
      {
        return CommandLineHelp.testDictionary;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp TESTFINGERPRINT
    {
      [HideFromJava] get
      {
        return CommandLineHelp.testFingerprint;
      }
    }

    [Modifiers(Modifiers.Final | Modifiers.Public | Modifiers.Static | Modifiers.Enum)]
    public static CommandLineHelp EXPERIMENTN2
    {
      [HideFromJava] get
      {
        // Returns the instance stored in the last slot of allValues, index 20.
        return CommandLineHelp.experimentN2;
      }
    }

    /// <summary>
    /// Returns the program name, which can differ from the constant name in more than case. For
    /// example, COMPAREFINGTODIR.name is "CompareFingToDirectory". Its setter is private, so
    /// outside code cannot change it.
    /// </summary>
    [Modifiers(Modifiers.Public | Modifiers.Final)]
    public string name
    {
      [HideFromJava] get
      {
        return this.nameValue;
      }
      [HideFromJava] private set
      {
        this.nameValue = value;
      }
    }

    /// <summary>
    /// Returns the one-line description, or for HELP the multi-line usage block built in the static
    /// constructor.
    /// </summary>
    [Modifiers(Modifiers.Public | Modifiers.Final)]
    public string use
    {
      [HideFromJava] get
      {
        return this.useValue;
      }
      [HideFromJava] private set
      {
        this.useValue = value;
      }
    }

    /// <summary>
    /// Returns the already formatted block of option lines, joined with spaces and platform line
    /// separators.
    /// </summary>
    [Modifiers(Modifiers.Public | Modifiers.Final)]
    public string options
    {
      [HideFromJava] get
      {
        return this.optionsValue;
      }
      [HideFromJava] private set
      {
        this.optionsValue = value;
      }
    }

    /// <summary>
    /// A .NET enum mirroring the constants. Each member's number equals the ordinal passed to the
    /// constructor for the constant of the same name; for example, COMPAREDIRECTORY is 13 here and
    /// has ordinal 13.
    /// </summary>
    [System.Serializable]
    [HideFromJava]
    public enum __Enum
    {
      /// <summary>
      /// Ordinal 0 matches HELP, the first entry in allValues.
      /// </summary>
      HELP = 0,
      TOKENIZEFILE = 1,
      ARABICFILETOKENIZER = 2,
      CHINESEFILETOKENIZER = 3,
      CREATEDICTIONARY = 4,
      CREATEDICTTRIM = 5,
      SHOWDICTIONARYSTATISTICS = 6,
      SHOWDICTIONARYTOKENS = 7,
      TRIMDICTIONARY = 8,
      BITVECTORFINGERPRINTER = 9,
      SCOREFINGERPRINTS = 10,
      EXTRACTFINGERPRINTDICTIONARY = 11,
      COMPAREFINGERPRINT = 12,
      COMPAREDIRECTORY = 13,
      EXPERIMENT = 14,
      SDHASHFINGERPRINTER = 15,
      FINGERPRINTSTOTEXT = 16,
      COMPAREFINGTODIR = 17,
      TESTDICTIONARY = 18,
      TESTFINGERPRINT = 19,
      /// <summary>
      /// Matches the last ordinal; a new constant would need ordinal 21 here, in the constructor
      /// call and in a larger allValues array.
      /// </summary>
      EXPERIMENTN2 = 20,
    }
  }
}
