/*
 * These tests call library classes directly, and some programs, to pin down the rules the programs
 * depend on. They cover token equality and byte offsets, bit layout in AntlrBitSet, IDF counting,
 * thread isolation of tokenizer chains, mangler and splitter behaviour, experiment error paths and
 * the margin of error. Capture redirects Console.Out for direct calls, just as Repo.Run does for
 * programs. ExperimentConfig builds the experiment XML that ProgramTests also uses.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using edu.quaromex.lorsatix.configurations;
using edu.quaromex.lorsatix.experiment;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.matcher;
using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;
using Xunit;
using static sdtext.Tests.ProgramTests;
using static sdtext.Tests.Repo;

namespace sdtext.Tests
{
	/// <summary>The rules, branches and error paths the programs rest on.</summary>
	[Collection("console")]
	public class RuleTests
	{
		/// <summary>
		/// The result asks for 3 trials on 2 threads, a sample of 2 documents, and a dictionary
		/// built from 2 documents within the given IDF bounds. The matcher fragment is pasted in
		/// unchanged, so an empty string gives a config with no matcher. The two manglers elements
		/// give the null and deleteToken-50 trial sets. The arguments are not XML-escaped.
		/// </summary>
		internal static string ExperimentConfig(string docs, string matcher, string minIdf, string maxIdf) =>
			"<experiment description=\"tiny\" threads=\"2\" trials=\"3\"><dataset name=\"tiny\" path=\"" + docs + "\"><sample count=\"2\"/>" +
			"<dictionary language=\"english\"><create count=\"2\"/><IDF min=\"" + minIdf + "\" max=\"" + maxIdf + "\"/></dictionary></dataset>" +
			"<fingerprinter name=\"BitVectorFingerprinter\"/>" + matcher +
			"<tokenizers><tokenizer name=\"FileTokenizer\" parameter=\"tokens\"><splitter name=\"proportions\" value=\"1\"/></tokenizer>" +
			"<tokenizer name=\"FileManglerTokenizer\"><manglers><mangler name=\"null\"/></manglers><manglers><mangler name=\"deleteToken\" percent=\"50\"/></manglers></tokenizer>" +
			"</tokenizers></experiment>";

		private static string Capture(Action action)
		{
			// Calling Init runs Repo's static constructor first, so the working directory and PATH
			// are set before the action runs.
			Init();
			TextWriter saved = Console.Out;
			StringWriter captured = new StringWriter();
			Console.SetOut(captured);
			try { action(); }
			finally { Console.SetOut(saved); }
			return captured.ToString();
		}

		/// <summary>
		/// Each token gets offsets i*10 to i*10 + length, so tokens differ in position as well as
		/// name.
		/// </summary>
		private static java.util.List Tokens(params string[] names)
		{
			java.util.Vector tokens = new java.util.Vector();
			for (int i = 0; i < names.Length; i++)
				tokens.add(new Token(names[i], i * 10, i * 10 + names[i].Length));
			return tokens;
		}

		/// <summary>
		/// This relies on a token's toString being its name, as the first test asserts.
		/// </summary>
		private static string[] Names(java.util.Collection tokens) => tokens.Cast<object>().Select(t => t.ToString()).ToArray();

		[Fact]
		public void TokensAreEqualHashedAndOrderedByNameAlone()
		{
			// Tokens compare, hash and order by name alone, so "river" at 0 and "river" at 40 are
			// equal, and "river" sorts before "rivers".
			Token river = new Token("river", 0, 5), elsewhere = new Token("river", 40, 45), rivers = new Token("rivers", 0, 6);
			Assert.True(river.equals(elsewhere));
			Assert.Equal(river.hashCode(), elsewhere.hashCode());
			Assert.False(river.equals(rivers));
			Assert.True(river.compareTo(rivers) < 0 && rivers.compareTo(river) > 0 && river.compareTo(elsewhere) == 0);
			java.util.HashMap map = new java.util.HashMap();
			map.put(river, "entry");
			// Because hashing ignores offsets, a lookup with a token at another position finds the
			// entry.
			Assert.Equal("entry", map.get(elsewhere));
			Assert.Equal("river", river.toString());
		}

		[Fact]
		public void TokenOffsetsPointAtEachTokensFirstCharacter()
		{
			string dir = NewDir("offsets");
			// In "  ab  cd\n\nef gh", "ab" spans 2 to 4 with an exclusive end, and the two
			// newlines sit at 8 and 9, so "ef" starts at 10 and "gh" at 13. In lines mode the
			// blank line is skipped, and the first line's span starts at 0 even though its leading
			// spaces are not part of its name.
			string text = "  ab  cd\n\nef gh", plain = Path.Combine(dir, "t.txt"), gz = Path.Combine(dir, "t.txt.gz");
			File.WriteAllText(plain, text);
			// The text is ASCII, so its UTF-8 byte offsets equal its character offsets, and the
			// gzipped tokenizer must report the same spans as the plain one.
			using (GZipStream zip = new GZipStream(File.Create(gz), CompressionMode.Compress))
				zip.Write(System.Text.Encoding.UTF8.GetBytes(text));
			string[] spans(java.util.List tokens) => tokens.Cast<Token>().Select(t => t.name() + "@" + t.start_byte() + "-" + t.end_byte()).ToArray();
			string[] words = { "ab@2-4", "cd@6-8", "ef@10-12", "gh@13-15" }, lines = { "ab  cd@0-8", "ef gh@10-15" };
			Assert.Equal(words, spans(new FileTokenizer("tokens").tokenize(plain)));
			Assert.Equal(words, spans(new GzippedFileTokenizer("tokens").tokenize(gz)));
			Assert.Equal(words, spans(new ParseTokenizers(text).readString()));
			Assert.Equal(lines, spans(new FileTokenizer("lines").tokenize(plain)));
			Assert.Equal(lines, spans(new GzippedFileTokenizer("lines").tokenize(gz)));
		}

		[Fact]
		public void AntlrBitSetKeepsBitNInByteNOver8LeastSignificantFirst()
		{
			// Bit n lives in byte n/8 at position n%8. Bit 10 is byte 1, value 0x04. Likewise
			// 0x81, 0x02 decodes to bits 0, 7 and 9.
			AntlrBitSet bits = new AntlrBitSet(16);
			bits.add(0);
			bits.add(10);
			Assert.Equal(new byte[] { 0x01, 0x04 }, bits.toBytes());
			Assert.Equal("0,10", bits.toString());
			Assert.Equal(2, bits.degree());
			Assert.Equal("0,7,9", new AntlrBitSet(new byte[] { 0x81, 0x02 }).toString());
			AntlrBitSet other = new AntlrBitSet(new byte[] { 0x00, 0x14 });
			// 0x14 in byte 1 is bits 10 and 12, so the AND keeps only bit 10.
			bits.andInPlace(other);
			Assert.Equal("10", bits.toString());
			// Adding bit 20 to a 16-bit set must grow it rather than fail.
			bits.add(20);
			Assert.Equal("10,20", bits.toString());
			Assert.Equal("", new AntlrBitSet(8).toString());
		}

		[Fact]
		public void DictionaryCountsEachTokensFrequencyAndDocumentsAndItsIdf()
		{
			string dir = NewDir("counts");
			// cherry is counted 1+2+1+1 = 5 times in all 4 documents, so its IDF is ln(4/4) = 0.
			// banana is in 2 documents, giving ln 2 = 0.6931. apple is in 1, giving ln 4 = 1.3863,
			// which is also maxIDF. The six distinct tokens take positions 0 to 5, and
			// nextPosition is 6.
			string[] docs = { "apple banana apple cherry", "banana cherry cherry", "cherry date", "cherry elder fig" };
			for (int i = 0; i < docs.Length; i++)
				File.WriteAllText(Path.Combine(dir, "d" + i + ".txt"), docs[i]);
			string file = Path.Combine(NewDir("countsd"), "d.xml");
			Run("CreateDictionary", "-p", dir, "-d", file);
			XElement root = XDocument.Load(file).Root;
			Assert.Equal(("4", "6", "1.3863"), ((string)root.Attribute("totalDocuments"), (string)root.Attribute("nextPosition"), (string)root.Attribute("maxIDF")));
			var tokens = root.Elements("token").ToDictionary(t => (string)t.Attribute("name"), t => ((string)t.Attribute("frequency"), (string)t.Attribute("documentCount"), (string)t.Attribute("idf")));
			Assert.Equal(6, tokens.Count);
			Assert.Equal(("5", "4", "0"), tokens["cherry"]);
			Assert.Equal(("2", "2", "0.6931"), tokens["banana"]);
			Assert.Equal(("2", "1", "1.3863"), tokens["apple"]);
			Assert.Equal(Enumerable.Range(0, 6), root.Elements("token").Select(t => (int)t.Attribute("position")).OrderBy(p => p));
		}

		[Fact]
		public void TokenizerListCallsFromSeveralThreadsSeeOnlyTheirOwnTokens()
		{
			// Four threads share one TokenizerList and each makes 30 calls, alternating between a
			// 1500-word file and a 1000-word file. A call that picked up another call's tokens
			// would return the wrong word list.
			Init();
			string dir = NewDir("tl");
			string[][] words = { Enumerable.Range(0, 1500).Select(i => "a" + i).ToArray(), Enumerable.Range(0, 1000).Select(i => "b" + i).ToArray() };
			for (int i = 0; i < 2; i++)
				File.WriteAllText(Path.Combine(dir, i + ".txt"), string.Join(" ", words[i]));
			java.util.Vector names = new java.util.Vector();
			names.add("FileTokenizer tokens");
			names.add("FileManglerTokenizer");
			names.add("StripPunctuationTokenizer");
			TokenizerList list = new TokenizerList(names);
			// Assertion failures inside a thread do not reach xUnit, so the last one is stored
			// here and checked after every thread has joined.
			Exception failure = null;
			System.Threading.Thread[] threads = Enumerable.Range(0, 4).Select(t => new System.Threading.Thread(() =>
			{
				try
				{
					for (int n = t; n < t + 30; n++)
						Assert.Equal(words[n % 2], list.tokenizeFile(Path.Combine(dir, n % 2 + ".txt")).values().Cast<java.util.List>().SelectMany(l => Names(l)).ToArray());
				}
				catch (Exception e) { failure = e; }
			})).ToArray();
			Array.ForEach(threads, t => t.Start());
			Array.ForEach(threads, t => t.Join());
			Assert.Null(failure);
		}

		[Fact]
		public void FileManglerTokenizerWorksOnEachCallsOwnTokens()
		{
			// The first call's tokens must not leak into the second call. With deleteToken-50, 10
			// tokens leave 5 and 4 leave 2, all from that call. changeToPunc-50 keeps all 4 tokens
			// but alters 2 of them to contain punctuation or symbols. None of this may print
			// anything.
			string output = Capture(() =>
			{
				FileManglerTokenizer mangler = new FileManglerTokenizer();
				mangler.tokenize(Tokens("a", "b", "c"));
				Assert.Equal(new[] { "d", "e" }, Names(mangler.tokenize(Tokens("d", "e"))));
				mangler.enableMangler("deleteToken-50", null);
				Assert.Equal(5, mangler.tokenize(Tokens("k0", "k1", "k2", "k3", "k4", "k5", "k6", "k7", "k8", "k9")).size());
				string[] left = Names(mangler.tokenize(Tokens("m0", "m1", "m2", "m3")));
				Assert.Equal(2, left.Length);
				Assert.All(left, t => Assert.StartsWith("m", t));
				string[] punctuated = Names(new FileManglerTokenizer("changeToPunc-50").tokenize(Tokens("aaaa", "bbbb", "cccc", "dddd")));
				Assert.Equal(4, punctuated.Length);
				Assert.Equal(2, punctuated.Count(t => t.Any(char.IsPunctuation) || t.Any(char.IsSymbol)));
			});
			Assert.Equal("", output);
		}

		[Fact]
		public void BulkFingerprintingFinishesWithFewerFilesThanWorkers()
		{
			// Two files are fewer than the bulk fingerprinter's workers, yet the run must finish
			// and score every pair.
			string dir = NewDir("few");
			File.WriteAllText(Path.Combine(dir, "rivers.txt"), Corpus.Rivers);
			File.WriteAllText(Path.Combine(dir, "bread.txt"), Corpus.Bread);
			string output = Run("CompareDirectory", "-p", dir, "-d", Corpus.Dict);
			Assert.Equal(100, Score(output, "rivers.txt", "rivers.txt"));
			Assert.Equal(100, Score(output, "bread.txt", "bread.txt"));
			Assert.InRange(Score(output, "rivers.txt", "bread.txt"), 0, 40);
			edu.quaromex.lorsatix.dictionary.Dictionary dictionary = new edu.quaromex.lorsatix.dictionary.Dictionary(Corpus.Dict);
			// One BulkFingerprinter is reused for two folders. The second result must hold only
			// telescopes.txt, so nothing carries over from the first run.
			BulkFingerprinter bulk = new BulkFingerprinter(dictionary, "BitVectorFingerprinter");
			java.util.List fingerprints(string folder)
			{
				// loadQueue fills the lister before computeAllFingerprints reads from it.
				FileLister files = new FileLister(folder);
				files.loadQueue();
				return bulk.computeAllFingerprints("BitVectorFingerprinter", dictionary, files);
			}
			Assert.Equal(2, fingerprints(dir).size());
			string other = NewDir("other");
			File.WriteAllText(Path.Combine(other, "telescopes.txt"), Corpus.Telescopes);
			Assert.Equal(new[] { "telescopes.txt" }, fingerprints(other).Cast<Fingerprint>().Select(f => Path.GetFileName(f.getFileName())));
		}

		[Fact]
		public void EachPieceOfASplitDocumentGetsAFingerprintOfItsOwnTokens()
		{
			// The document's four words make a four-token dictionary. The "fixed 2" splitter cuts
			// the document into two pieces, and each piece's fingerprint must set exactly 2 bits
			// with no bit shared between them.
			string docs = NewDir("pieces"), dict = Path.Combine(NewDir("pieces-dict"), "dict.xml");
			File.WriteAllText(Path.Combine(docs, "pieces.txt"), "alpha beta gamma delta\n");
			Run("CreateDictionary", "-p", docs, "-d", dict);
			BitVectorFingerprinter fingerprinter = new BitVectorFingerprinter(dict);
			fingerprinter.setSplitter("fixed 2");
			void disjointPieces(java.util.List fingerprints)
			{
				AntlrBitSet[] pieces = fingerprints.Cast<Fingerprint>().Select(f => new AntlrBitSet(f.getFingerprint())).ToArray();
				Assert.Equal(new[] { 2, 2 }, pieces.Select(b => b.degree()));
				// andInPlace changes pieces[1], so its degree afterwards is the number of bits
				// both pieces share.
				pieces[1].andInPlace(pieces[0]);
				Assert.Equal(0, pieces[1].degree());
			}
			disjointPieces(fingerprinter.computeFingerprint(Path.Combine(docs, "pieces.txt")));
			TokenizerList tokenizers = fingerprinter.getDictionary().getTokenizers();
			// Swapping in MemoryTokenizer lets computeFingerprint tokenize the string itself, and
			// the pieces must come out the same.
			tokenizers.replaceFileTokenizer("MemoryTokenizer");
			disjointPieces(fingerprinter.computeFingerprint(tokenizers, "alpha beta gamma delta"));
		}

		[Fact]
		public void CompareFingerprintSavesThePairsItScored()
		{
			string file = Path.Combine(NewDir("save"), "scores.txt");
			CompareFingerprint compare = new CompareFingerprint("CosineSimilarityFingerprintMatcher", Corpus.Fp("rivers"), Corpus.Docs, 0, null);
			// saveScores writes what compareFingerprintDirectory scored. The file has one line
			// more than the five documents, and the rivers document scores 100.
			Capture(() => { compare.compareFingerprintDirectory(); compare.saveScores(file); });
			string[] saved = File.ReadAllLines(file);
			Assert.Equal(Corpus.Names.Length + 1, saved.Length);
			Assert.Contains(saved, l => l.EndsWith("/rivers.txt|100"));
		}

		[Fact]
		public void ExperimentN2PrintsEachPairOnlyWhenAskedAndWritesTheScores()
		{
			string file = Path.Combine(NewDir("n2"), "scores.txt");
			// -b prints each pair with a "[] " prefix, while the -o file holds the same 6 scores
			// without it.
			string[] printed = Lines(Run("ExperimentN2", "-p", Corpus.Fps, "-b", "-o", file));
			Assert.Equal(6, printed.Length);
			Assert.All(printed, l => Assert.Matches(@"^\[\] .+\.xml\|.+\.xml\|\d+$", l));
			string scores = File.ReadAllText(file);
			Assert.Equal(6, Lines(scores).Length);
			Assert.Equal(100, Score(scores, "rivers.xml", "rivers.xml"));
		}

		[Fact]
		public void SdhashScoresTheSameDocument100AndUnrelatedOnesLow()
		{
			// Sdhash must also score each document 100 against itself. Related documents only need
			// to reach 30, and unrelated ones must stay at 10 or below.
			string output = Run("CompareDirectory", "-p", Corpus.Docs, "-d", Corpus.Dict, "-f", "SdhashFingerprinter", "-m", "SdHashFingerprintMatcher");
			foreach (string name in Corpus.Names)
				Assert.Equal(100, Score(output, name + ".txt", name + ".txt"));
			Assert.InRange(Score(output, "rivers.txt", "rivers_revised.txt"), 30, 99);
			Assert.InRange(Score(output, "bread.txt", "gardens.txt"), 0, 10);
			Assert.InRange(Score(output, "rivers.txt", "telescopes.txt"), 0, 10);
		}

		/// <summary>
		/// The Experiment constructor reports each mistake on standard output and runs zero trials
		/// instead of throwing. An exception would escape through Capture and fail the test.
		/// </summary>
		[Theory]
		[InlineData("", "0.0", "1.0", "Experiment: No matcher provided")]
		[InlineData("<matcher name=\"CosineSimilarityFingerprintMatcher\"/>", "0.8", "0.2", "Experiment: The minimum IDF value (0.8) is >= the maximum IDF value (0.2)")]
		public void ExperimentReportsConfigMistakes(string matcher, string minIdf, string maxIdf, string message)
		{
			string config = Path.Combine(NewDir("badexp"), "experiment.xml");
			File.WriteAllText(config, ExperimentConfig(Corpus.Docs, matcher, minIdf, maxIdf));
			string output = Capture(() => new Experiment(config));
			Assert.Contains(message, output);
			Assert.Contains("[Total Trials] 0", output);
		}

		[Fact]
		public void ExperimentTrialWhoseManglerDeletesEveryTokenStillEnds()
		{
			string dir = NewDir("allgone");
			string config = Path.Combine(dir, "experiment.xml");
			// With percent 100 every token is deleted. Those trials must still end, recording 0
			// files and an average of 0, while the null trials still average 100.
			File.WriteAllText(config, ExperimentConfig(Corpus.Docs, "<matcher name=\"CosineSimilarityFingerprintMatcher\" score=\"0\"/>", "0.0", "1.0").Replace("percent=\"50\"", "percent=\"100\""));
			try
			{
				Directory.SetCurrentDirectory(dir);
				Run("Experiment", "-c", config, "-o", "results.txt");
			}
			finally
			{
				Directory.SetCurrentDirectory(Root);
			}
			string[] tracked = File.ReadAllLines(Path.Combine(dir, "current.results"));
			Assert.Equal(3, tracked.Count(l => l.Contains("| deleteToken-100 |") && l.EndsWith("files 0 | average 0")));
			Assert.Equal(3, tracked.Count(l => l.Contains("| null |") && l.EndsWith("average 100")));
		}

		[Fact]
		public void ExperimentMarginOfErrorIs196StandardErrors()
		{
			string config = Path.Combine(NewDir("margin"), "experiment.xml");
			File.WriteAllText(config, ExperimentConfig(Corpus.Docs, "<matcher name=\"CosineSimilarityFingerprintMatcher\" score=\"0\"/>", "0.0", "1.0"));
			Experiment experiment = null;
			Capture(() => experiment = new Experiment(config));
			java.util.ArrayList trials = new java.util.ArrayList();
			foreach (int score in new[] { 2, 4 })
			{
				// ExperimentResults is built through its non-public constructor with a single null
				// argument, so that only the matcher score is set.
				ExperimentResults result = (ExperimentResults)Activator.CreateInstance(typeof(ExperimentResults), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null }, null);
				result.setMatcherScore(score);
				trials.add(result);
			}
			// Scores 2 and 4 each lie 1 from the mean of 3. The expected 1.96/√2 ≈ 1.386 is 1.96
			// standard errors of 1/√2, checked to 6 decimal places.
			Assert.Equal(1.96 / Math.Sqrt(2), experiment.marginOfError(trials, 3), 6);
		}

		[Fact]
		public void FingerprintConfigurationReadsTheFingerprinterNameFromItsFile()
		{
			string file = Path.Combine(NewDir("conf"), "fingerprint.xml");
			File.WriteAllText(file, "<configuration><fingerprinter>BitVectorFingerprinter</fingerprinter></configuration>");
			FingerprintConfiguration configuration = new FingerprintConfiguration(file);
			// setConfigurations prints the fingerprinter name read from the file and also stores
			// it in fingerprintName.
			Assert.Equal("BitVectorFingerprinter", Capture(() => configuration.setConfigurations()).Trim());
			Assert.Equal("BitVectorFingerprinter", configuration.fingerprintName);
		}

		[Fact]
		public void ConsoleDiagnosticsReceiverWritesToStandardError()
		{
			TextWriter saved = Console.Error;
			StringWriter captured = new StringWriter();
			Console.SetError(captured);
			try
			{
				// The receiver is reached both as CONSOLE and through __Fields.CONSOLE. Each
				// message goes to standard error with a "Warning: " or "Error: " prefix.
				lombok.core.DiagnosticsReceiver.CONSOLE.addWarning("unused");
				lombok.core.DiagnosticsReceiver.__Fields.CONSOLE.addError("unknown");
			}
			finally
			{
				Console.SetError(saved);
			}
			Assert.Equal(new[] { "Warning: unused", "Error: unknown" }, Lines(captured.ToString()));
		}

		[Fact]
		public void UnknownMatcherNameIsRefusedByName()
		{
			// Run rethrows the program's exception unwrapped, so the java.lang.RuntimeException
			// type is seen directly, and its Java message names the unknown matcher.
			java.lang.RuntimeException e = Assert.Throws<java.lang.RuntimeException>(() => Run("CompareFingerprint", "-p", Corpus.Docs, "-f", Corpus.Fp("rivers"), "-m", "NoSuchMatcher"));
			Assert.Contains("NoSuchMatcher", java.lang.Throwable.instancehelper_getMessage(e));
		}

		[Fact]
		public void TokenizeFileRunsAConfiguredChainInOrderWithParameters()
		{
			string dir = NewDir("chain");
			string file = Path.Combine(dir, "c.txt"), config = Path.Combine(dir, "chain.xml");
			File.WriteAllText(file, "The Running dogs, 42 cats and b2b jumped quickly over fences.\n");
			File.WriteAllText(config, "<tokenizers><tokenizer name=\"FileTokenizer\" parameter=\"tokens\"><splitter name=\"fixed\" value=\"3\"/></tokenizer>" +
				"<tokenizer name=\"StripPunctuationTokenizer\"/><tokenizer name=\"RemoveNumericTokensTokenizer\"/><tokenizer name=\"RemoveTokensWithNumbersTokenizer\"/>" +
				"<tokenizer name=\"MinimumLengthTokenizer\" parameter=\"4\"/><tokenizer name=\"PorterTokenizer\"/></tokenizers>");
			// MinimumLengthTokenizer runs before PorterTokenizer. "The" and "and" are dropped for
			// being under 4 characters, while "dogs" and "cats" survive and only then stem to
			// "dog" and "cat". "42" and "b2b" are removed by the two numeric tokenizers.
			Assert.Equal(new[] { "run", "dog", "cat", "jump", "quickli", "over", "fenc" }, Lines(Run("TokenizeFile", "-i", file, "-c", config)));
		}

		[Fact]
		public void StripMarkupTokenizerKeepsTheTextAroundScripts()
		{
			string dir = NewDir("markup");
			string file = Path.Combine(dir, "page.html"), config = Path.Combine(dir, "markup.xml");
			File.WriteAllText(file, "<p>Intro<script>var x=1;</script>after <noscript>Enable scripts</noscript> end</p>\n");
			File.WriteAllText(config, "<tokenizers><tokenizer name=\"FileTokenizer\" parameter=\"tokens\"/><tokenizer name=\"StripMarkupTokenizer\" parameter=\"false\"/></tokenizers>");
			// The script's code disappears, but the text around it and the noscript text are kept.
			Assert.Equal(new[] { "Intro", "after", "Enable", "scripts", "end" }, Lines(Run("TokenizeFile", "-i", file, "-c", config)));
		}

		[Fact]
		public void TestDictionaryPrintsTokenizersOnlyOneDictionaryHas()
		{
			string dir = NewDir("porter");
			string config = Path.Combine(dir, "porter.xml"), dict = Path.Combine(dir, "porter-dict.xml");
			File.WriteAllText(config, "<tokenizers><tokenizer name=\"FileTokenizer\" parameter=\"tokens\"/><tokenizer name=\"StripPunctuationTokenizer\"/><tokenizer name=\"PorterTokenizer\"/></tokenizers>");
			// This dictionary adds PorterTokenizer to the chain that the Corpus dictionary used.
			Run("CreateDictionary", "-p", Corpus.Docs, "-c", config, "-d", dict);
			string[] lines = Lines(Run("TestDictionary", "-d", dict, "-p", Corpus.Dict));
			// In either direction the only differing tokenizer is printed first, and the shared
			// StripPunctuationTokenizer is never listed.
			Assert.Equal("PorterTokenizer", lines[0]);
			Assert.DoesNotContain("StripPunctuationTokenizer", lines);
			Assert.DoesNotContain("Dictionaries Match", lines);
			lines = Lines(Run("TestDictionary", "-d", Corpus.Dict, "-p", dict));
			Assert.Equal("PorterTokenizer", lines[0]);
			Assert.DoesNotContain("StripPunctuationTokenizer", lines);
		}
	}
}
