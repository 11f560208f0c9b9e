/*
 * Each test runs one sdtext program in-process through Repo.Run and checks what it printed or
 * wrote against the shared Corpus documents, dictionary and fingerprints. Lines and Score turn the
 * captured output into comparable values. All tests sit in the "console" collection, so xUnit runs
 * them one after another rather than in parallel. This matters because Run redirects the
 * process-wide Console.Out, and the Experiment test changes the current directory. Runs that end
 * the process go through Repo.Exec instead.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;
using static sdtext.Tests.Repo;

namespace sdtext.Tests
{
	/// <summary>One test per program of the help, run as the user runs it.</summary>
	[Collection("console")]
	public class ProgramTests
	{
		/// <summary>
		/// Trailing '\r' is trimmed so Windows line endings compare equal, and empty lines are
		/// dropped. For example, "a\r\n\r\nb\n" gives ["a", "b"].
		/// </summary>
		internal static string[] Lines(string text) => text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();

		// "a|b|NNN" score lines of the documents named.
		internal static int Score(string output, string a, string b) =>
			Lines(output).Select(l => l.Split('|')).Where(p => p.Length == 3 && (p[0].EndsWith(a) && p[1].EndsWith(b) || p[0].EndsWith(b) && p[1].EndsWith(a)))
				.Select(p => int.Parse(p[2])).Single();

		[Fact]
		public void HelpListsEveryProgram()
		{
			// With no arguments the program prints the help text, and the last assertion requires
			// "Help" to print exactly the same text.
			string help = Run();
			Assert.Contains("Usage:", help);
			foreach (string program in new[] { "TokenizeFile", "CreateDictTrim", "CompareFingToDirectory", "ExperimentN2" })
				Assert.Contains(program, help);
			Assert.Equal(help, Run("Help"));
		}

		[Fact]
		public void TokenizeFilePrintsTheDefaultChainsTokens()
		{
			string file = Path.Combine(NewDir("tok"), "t.txt");
			File.WriteAllText(file, "Hello, world! The river's\nbanks.");
			// The expected list shows the default chain's rules: punctuation is removed ("Hello,"
			// gives "Hello"), the apostrophe splits "river's" into "river" and "s", and the
			// newline separates "banks".
			Assert.Equal(new[] { "Hello", "world", "The", "river", "s", "banks" }, Lines(Run("TokenizeFile", "-i", file)));
		}

		[Fact]
		public void ArabicFileTokenizerPrintsNormalizedStems()
		{
			string file = Path.Combine(NewDir("ar"), "ar.txt");
			File.WriteAllText(file, "ذهب الولد إلى المدرسة في الصباح");
			// The prefixed form of the second word must be absent while its stem is present, and
			// the short function word must be dropped entirely.
			string[] tokens = Lines(Run("ArabicFileTokenizer", "-i", file));
			Assert.Contains("ذهب", tokens);
			Assert.Contains("ولد", tokens);
			Assert.DoesNotContain("في", tokens);
			Assert.DoesNotContain("الولد", tokens);
		}

		[Fact]
		public void ChineseFileTokenizerPrintsCharactersThenWords()
		{
			string file = Path.Combine(NewDir("cn"), "cn.txt");
			File.WriteAllText(file, "我们喜欢学习中文");
			string[] tokens = Lines(Run("ChineseFileTokenizer", "-i", file));
			// The first eight tokens must be the single characters in text order, and the
			// two-character words come only after them.
			Assert.Equal(new[] { "我", "们", "喜", "欢", "学", "习", "中", "文" }, tokens.Take(8));
			Assert.Contains("我们", tokens.Skip(8));
			Assert.Contains("学习", tokens.Skip(8));
		}

		[Fact]
		public void CreateDictionaryWithoutFileWritesXmlToStdout()
		{
			// Without -d the dictionary XML goes to standard output, and the status line is
			// printed after it, which is why EndsWith is used after TrimEnd.
			string output = Run("CreateDictionary", "-p", Corpus.Docs);
			Assert.Contains("totalDocuments=\"5\"", output);
			Assert.Contains("<token name=\"valley\"", output);
			Assert.EndsWith("Writing dictionary to standard out", output.TrimEnd());
		}

		[Fact]
		public void CreateDictTrimWithoutBoundsKeepsEveryToken()
		{
			string file = Path.Combine(NewDir("trim"), "d.xml");
			Run("CreateDictTrim", "-p", Corpus.Docs, "-d", file);
			XElement trimmed = XDocument.Load(file).Root;
			Assert.Equal("true", (string)trimmed.Attribute("trimmed"));
			// With no bounds given, the trimmed dictionary records "1.0" as its upper bound and
			// keeps as many tokens as the untrimmed Corpus dictionary.
			Assert.Equal("1.0", (string)trimmed.Attribute("trimmed_max"));
			Assert.Equal(XDocument.Load(Corpus.Dict).Root.Elements("token").Count(), trimmed.Elements("token").Count());
		}

		[Fact]
		public void ShowDictionaryStatisticsPrintsCounts()
		{
			string output = Run("ShowDictionaryStatistics", "-d", Corpus.Dict);
			Assert.Contains("# Docs: 5", output);
			Assert.Contains("# Tokens: " + XDocument.Load(Corpus.Dict).Root.Elements("token").Count(), output);
			Assert.Contains("Trimmed: false", output);
			Assert.Contains("Tokenizers: [FileTokenizer tokens, StripPunctuationTokenizer]", output);
		}

		[Fact]
		public void ShowDictionaryTokensPrintsFrequencyAndIdf()
		{
			string[] lines = Lines(Run("ShowDictionaryTokens", "-d", Corpus.Dict));
			// The header row is checked separately, and every later line must be one token's name,
			// frequency, IDF and normalized IDF.
			Assert.Matches(@"^Token\s+Freq\s+IDF\s+Norm\. IDF", lines[0]);
			// "rivers" is in 2 of 5 documents, twice in each: ln(5/2) = 0.9163, over ln 5 = 0.5693.
			Assert.Matches(@"^rivers\s+4\s+0\.9163\s+0\.5693\s*$", lines.Single(l => l.StartsWith("rivers ")));
		}

		[Fact]
		public void TrimDictionaryKeepsOnlyTheIdfRange()
		{
			string output = Path.Combine(NewDir("trimd"), "t.xml");
			// The bounds must be normalized IDF. "Sourdough" is in 1 of 5 documents, so ln 5 / ln
			// 5 = 1.0 and it is kept, although its raw IDF of 1.609 is above 1.0. "and" is in all
			// five documents, so its IDF is 0 and it is dropped.
			Run("TrimDictionary", "-d", Corpus.Dict, "-l", "0.5", "-h", "1.0", "-o", output);
			string[] kept = XDocument.Load(output).Root.Elements("token").Select(t => (string)t.Attribute("name")).ToArray();
			Assert.Contains("Sourdough", kept);
			Assert.DoesNotContain("and", kept);
			// Trimming writes only to -o, so the source dictionary must still contain "and".
			Assert.Contains("name=\"and\"", File.ReadAllText(Corpus.Dict));
		}

		[Fact]
		public void BitVectorFingerprinterNamesTheDocumentAsDataSource()
		{
			string output = Path.Combine(NewDir("bv"), "f.xml");
			// With -o the program writes the file and reports its path. Without -o, the second run
			// below prints the XML itself.
			Assert.Contains("Generated digest XML: " + output, Run("BitVectorFingerprinter", "-i", Corpus.Doc("bread"), "-d", Corpus.Dict, "-o", output));
			XElement fp = XDocument.Load(output).Root;
			Assert.Equal("BitVectorFingerprinter", (string)fp.Attribute("fingerprinter"));
			Assert.Equal(Corpus.Doc("bread"), (string)fp.Element("dataSource").Attribute("filename"));
			Assert.NotEmpty(fp.Element("base64Fingerprint").Value);
			string printed = Path.Combine(NewDir("bv"), "p.xml");
			// Saving the printed XML gives a second fingerprint of the same document, which
			// ScoreFingerprints must score 100 against the file written with -o.
			File.WriteAllText(printed, Run("BitVectorFingerprinter", "-i", Corpus.Doc("bread"), "-d", Corpus.Dict));
			Assert.Contains("score = 100", Run("ScoreFingerprints", "-t", output, "-g", printed));
		}

		[Fact]
		public void ScoreFingerprintsScoresRelatedAboveUnrelated()
		{
			// This pulls the cosine matcher's score out of the output. Related documents must
			// score 70 to 99, and unrelated ones 0 to 40.
			int score(string other) => int.Parse(Regex.Match(Run("ScoreFingerprints", "-t", Corpus.Fp("rivers"), "-g", Corpus.Fp(other)), @"CosineSimilarityFingerprintMatcher score = (\d+)").Groups[1].Value);
			Assert.InRange(score("rivers_revised"), 70, 99);
			Assert.InRange(score("bread"), 0, 40);
		}

		[Fact]
		public void ExtractFingerprintDictionaryWritesTheDictionary()
		{
			string output = Path.Combine(NewDir("ex"), "d.xml");
			// The extracted dictionary has as many tokens as the Corpus dictionary, so a
			// fingerprint carries the whole dictionary it was made with.
			Run("ExtractFingerprintDictionary", "-f", Corpus.Fp("rivers"), "-o", output);
			XElement dict = XDocument.Load(output).Root;
			Assert.Equal("dictionary", dict.Name.LocalName);
			Assert.Equal(XDocument.Load(Corpus.Dict).Root.Elements("token").Count(), dict.Elements("token").Count());
			// Without -o the dictionary is printed, and the output must parse as one XML document
			// with the same token count.
			XElement printed = XDocument.Parse(Run("ExtractFingerprintDictionary", "-f", Corpus.Fp("rivers"))).Root;
			Assert.Equal("dictionary", printed.Name.LocalName);
			Assert.Equal(dict.Elements("token").Count(), printed.Elements("token").Count());
		}

		[Fact]
		public void CompareFingerprintScoresEveryFileOfTheFolder()
		{
			// Score matches both names by suffix and in either order. The document the fingerprint
			// came from must score exactly 100.
			string output = Run("CompareFingerprint", "-p", Corpus.Docs, "-f", Corpus.Fp("rivers"));
			Assert.Equal(100, Score(output, Corpus.Fp("rivers"), "rivers.txt"));
			Assert.InRange(Score(output, Corpus.Fp("rivers"), "rivers_revised.txt"), 70, 99);
			foreach (string name in new[] { "bread", "telescopes", "gardens" })
				Assert.InRange(Score(output, Corpus.Fp("rivers"), name + ".txt"), 0, 40);
		}

		[Fact]
		public void CompareDirectoryScoresEveryPairOfMoreFilesThanWorkers()
		{
			string output = Run("CompareDirectory", "-p", Corpus.Docs, "-d", Corpus.Dict);
			// Five documents give 10 distinct pairs plus 5 self-pairs, so 15 lines. The regex only
			// counts lines ending in a bar and exactly three digits, so low scores must also be
			// printed three digits wide.
			Assert.Equal(15, Lines(output).Count(l => Regex.IsMatch(l, @"\|\d{3}$")));
			foreach (string name in Corpus.Names)
				Assert.Equal(100, Score(output, name + ".txt", name + ".txt"));
			Assert.InRange(Score(output, "rivers.txt", "rivers_revised.txt"), 70, 99);
			Assert.InRange(Score(output, "bread.txt", "telescopes.txt"), 0, 40);
		}

		[Fact]
		public void ExperimentWritesResultsTrackerSerializedFilesAndGraph()
		{
			string dir = NewDir("exp");
			string config = Path.Combine(dir, "experiment.xml");
			// The config asks for 3 trials of each of two mangler sets, null and deleteToken-50,
			// with IDF bounds 0.0 to 1.0.
			File.WriteAllText(config, RuleTests.ExperimentConfig(Corpus.Docs, "<matcher name=\"CosineSimilarityFingerprintMatcher\" score=\"0\"/>", "0.0", "1.0"));
			string output;
			try
			{
				// The experiment writes current.results and its .ser files relative to the working
				// directory, so the run happens inside the test's own folder.
				Directory.SetCurrentDirectory(dir);
				output = Run("Experiment", "-c", config, "-o", "results.txt", "-g", "graph.png");
			}
			finally
			{
				// Restoring the directory to Root keeps later tests that use relative paths
				// working, even if the run throws.
				Directory.SetCurrentDirectory(Root);
			}
			// 3 trials times 2 mangler sets gives 6 trials in total.
			Assert.Contains("[Total Trials] 6", output);
			string[] results = File.ReadAllLines(Path.Combine(dir, "results.txt"));
			Assert.Equal(3, results.Count(l => l == "null 0.0-1.0"));
			Assert.Equal(3, results.Count(l => l == "deleteToken-50 0.0-1.0"));
			string[] tracked = File.ReadAllLines(Path.Combine(dir, "current.results"));
			Assert.Equal(6, tracked.Length);
			// Trials with the null mangler leave the documents unchanged, so their tracked average
			// must be 100.
			Assert.All(tracked.Where(l => l.Contains("| null |")), l => Assert.EndsWith("average 100", l));
			// The graph must start with the PNG signature bytes.
			Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(Path.Combine(dir, "graph.png")).Take(4));
			Assert.NotEmpty(Directory.GetFiles(dir, "*.ser", SearchOption.AllDirectories));
		}

		[Fact]
		public void SdhashFingerprinterPrintsTheDocumentsDigest()
		{
			// Single() requires exactly one non-empty output line. The regex then checks the
			// colon-separated digest format, which ends in a base64 run of at least 40 characters.
			string digest = Lines(Run("SdhashFingerprinter", "-i", Corpus.Doc("rivers"), "-d", Corpus.Dict)).Single();
			Assert.Matches(@"^sdd:1:\d+:.+:\d+:[A-Za-z0-9+/=]{40,}$", digest);
		}

		[Fact]
		public void FingerprintsToTextScoresTheTextAgainstEachListedFingerprint()
		{
			string list = Path.Combine(NewDir("list"), "list.txt");
			// The list has a blank line and spaces around one path, so the program must trim each
			// line and skip empty ones.
			File.WriteAllText(list, Corpus.Fp("rivers") + "\n\n  " + Corpus.Fp("bread") + "  \n");
			// The output is one braced map of path=score entries. The groups capture two paths and
			// their scores.
			Match all = Regex.Match(Run("FingerprintsToText", "-f", list, "-i", Corpus.Doc("rivers")), @"^\{(.+)=(\d+), (.+)=(\d+)\}\s*$");
			Assert.True(all.Success);
			// The bread entry is printed first. The rivers fingerprint matched against its own
			// document scores 100.
			Assert.Equal((Corpus.Fp("bread"), Corpus.Fp("rivers"), "100"), (all.Groups[1].Value, all.Groups[3].Value, all.Groups[4].Value));
			Assert.InRange(int.Parse(all.Groups[2].Value), 0, 40);
			// With -s 50 the bread entry, which scores at most 40, is left out.
			Assert.Equal("{" + Corpus.Fp("rivers") + "=100}", Run("FingerprintsToText", "-f", list, "-i", Corpus.Doc("rivers"), "-s", "50").Trim());
		}

		[Fact]
		public void CompareFingToDirectoryListsScoresHighestFirst()
		{
			// Only the "fileName: ... score: N" lines are kept. The score is whatever follows the
			// last space.
			string[] lines = Lines(Run("CompareFingToDirectory", "-f", Corpus.Fp("rivers"), "-p", Corpus.Docs)).Where(l => l.StartsWith("fileName: ")).ToArray();
			int[] scores = lines.Select(l => int.Parse(l.Substring(l.LastIndexOf(' ') + 1))).ToArray();
			// The scores must already be in descending order.
			Assert.Equal(scores.OrderByDescending(s => s), scores);
			Assert.All(Corpus.Names, name => Assert.Contains(lines, l => l.Contains("/" + name + ".txt score:")));
			Assert.Contains(lines, l => l.EndsWith("/rivers.txt score: 100"));
		}

		[Fact]
		public void TestDictionaryReportsMatchAndTokensOnOneSide()
		{
			// A dictionary compared with itself reports a match and nothing else.
			Assert.Equal("Dictionaries Match", Run("TestDictionary", "-d", Corpus.Dict, "-p", Corpus.Dict).Trim());
			string trimmed = Path.Combine(NewDir("td"), "t.xml");
			// With only -l 0.5, "and" is dropped because its normalized IDF is 0. So it is
			// reported as present only in the full dictionary.
			Run("TrimDictionary", "-d", Corpus.Dict, "-l", "0.5", "-o", trimmed);
			string output = Run("TestDictionary", "-d", Corpus.Dict, "-p", trimmed);
			Assert.Contains("and only in " + Corpus.Dict, Lines(output));
			Assert.DoesNotContain("Dictionaries Match", output);
		}

		[Fact]
		public void TestFingerprintPrintsTheSharedDictionaryTerms()
		{
			// Passing the same fingerprint twice must report a match.
			Assert.Contains("Fingerprints matched", Run("TestFingerprint", "-f", Corpus.Fp("rivers"), "-f", Corpus.Fp("rivers")));
			string[] lines = Lines(Run("TestFingerprint", "-f", Corpus.Fp("rivers"), "-f", Corpus.Fp("rivers_revised")));
			// This takes the text between the first pair of brackets on the labelled line and
			// splits it on ", ".
			string[] terms(string label) => lines.Single(l => l.StartsWith(label)).Split('[', ']')[1].Split(", ");
			// "valley" is in both rivers documents, "barges" only in the revision, "boats" only in
			// the first, and "Sourdough" in neither.
			Assert.Contains("valley", terms("Newterms"));
			Assert.DoesNotContain("barges", terms("Newterms"));
			Assert.Contains("boats", terms("Oldterms"));
			Assert.DoesNotContain("Sourdough", terms("Oldterms"));
			Assert.DoesNotContain("Fingerprints matched", lines);
		}

		[Fact]
		public void ExperimentN2ScoresEveryPairOfFingerprintFiles()
		{
			// Three fingerprint files give 3 self-pairs plus 3 distinct pairs, so 6 lines.
			string output = Run("ExperimentN2", "-p", Corpus.Fps);
			Assert.Equal(6, Lines(output).Length);
			Assert.Equal(100, Score(output, "bread.xml", "bread.xml"));
			Assert.InRange(Score(output, "rivers.xml", "rivers_revised.xml"), 70, 99);
			// Without -b, no line carries the "[] " prefix.
			Assert.DoesNotContain("[] ", output);
		}

		[Fact]
		public void MissingRequiredOptionPrintsTheProgramsUsage()
		{
			(int exit, string stdout, string stderr) = Exec("TrimDictionary", "-l", "0.5");
			// Exec is used because a usage error ends the process. The usage text goes to standard
			// error, and trimming never starts.
			Assert.Contains("Usage: sdtext TrimDictionary", stderr);
			Assert.Contains("-d, --dictionary", stderr);
			Assert.DoesNotContain("Trimming", stdout);
		}

		[Fact]
		public void ValueOutsideItsRangeIsRefused()
		{
			(int exit, string stdout, string stderr) = Exec("TrimDictionary", "-d", "x", "-l", "2");
			// -l only accepts values in [0,1], so 2 is refused with exit code 1.
			Assert.Equal(1, exit);
			Assert.Contains("value 2 not in range [0,1]", stdout + stderr);
		}
	}
}
