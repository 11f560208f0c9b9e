/*
 * Wraps the fingerprinting library in four entry points: scoring a text against stored fingerprint
 * files, scoring one fingerprint against a directory, building and IDF-trimming a dictionary, and
 * writing a bit-vector fingerprint. cmpFingerprintsToText fingerprints the text using the
 * dictionary, tokenizers and fingerprinter type of the first stored file. Every file in the list
 * is then scored against that one text fingerprint. Hits go into the instance's scores map, which
 * persists between calls. The directory comparison instead returns a new list, sorted by
 * HightoLowScore and printed.
 */
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.matcher;
using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;
using java.io;
using java.lang;
using java.util;

namespace sdtext
{
	using CompareFingerprint = edu.quaromex.lorsatix.matcher.CompareFingerprint;
	using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;
	using Logger = org.slf4j.Logger;
	using LoggerFactory = org.slf4j.LoggerFactory;


	public class API : global::java.lang.Object
	{
		/// <summary>
		/// Maps file name to score, kept in key order and wrapped for synchronized access. It is
		/// never cleared, so results from earlier cmpFingerprintsToText calls on the same instance
		/// stay in it.
		/// </summary>
		private readonly global::java.util.SortedMap scores;
		private static Logger logger;

		public API()
		{
			scores = Collections.synchronizedSortedMap( new TreeMap());

		}

		public virtual global::java.util.Map cmpFingerprintsToText(int threshold, string match, string documentContent, Vector fingerprintFileNames)
		{
			Vector storedFingerprinters = new Vector();
			global::java.util.Iterator fileNames = fingerprintFileNames.iterator();
			while (true)
			{
				if (!fileNames.hasNext())
				{
					break;
				}
				string fileName = (string)fileNames.next();
				storedFingerprinters.add(new Fingerprinter(fileName, null));
			}
			// An empty name list is passed to ExceptionHandler before the first stored
			// fingerprinter is read.
			if (storedFingerprinters.isEmpty())
			{
				ExceptionHandler.handleException(new java.lang.NullPointerException());
			}
			Dictionary baseDict = ((Fingerprinter)storedFingerprinters.get(0)).getDictionary();
			TokenizerList tokenizers = baseDict.getTokenizers();
			// A new fingerprinter of the same type as the first stored one is built from its name.
			// It is then given that file's dictionary, so the text's fingerprint is built like the
			// stored ones.
			Fingerprinter textFingerprinter = (Fingerprinter)ObjectBuilder.buildObject(((Fingerprinter)storedFingerprinters.get(0)).getFingerprintName());
			FingerprintMatcher matcher = (FingerprintMatcher)ObjectBuilder.buildObject(match);
			// The text arrives as a string, not a path, so the file tokenizer is replaced by the
			// one named MemoryTokenizer before computeFingerprint receives documentContent.
			tokenizers.replaceFileTokenizer("MemoryTokenizer");
			ArrayList textFingerprints = new ArrayList();
			try
			{
				textFingerprinter.setDictionary(baseDict);
				((List)textFingerprints).addAll(textFingerprinter.computeFingerprint(tokenizers, documentContent));
			}
			catch (IOException e)
			{
				ExceptionHandler.handleException(e);
			}

			global::java.util.Iterator fingerprinters = storedFingerprinters.iterator();
			while (true)
			{
				if (!fingerprinters.hasNext())
				{
					break;
				}
				Fingerprinter fingerprinter = (Fingerprinter)fingerprinters.next();
				// Only the first fingerprint of the text and of each stored file are compared. A
				// score equal to the threshold is dropped: with threshold 0, a score of 0 is not
				// recorded.
				int score = matcher.getScore(((Fingerprint)((List)textFingerprints).get(0)).getFingerprint(), ((Fingerprint)fingerprinter.getBase64Fingerprints().get(0)).getFingerprint());
				if (score > threshold)
				{
					scores.put(fingerprinter.getFileName(), Integer.valueOf(score));
				}
			}
			// The shared map itself is returned, not a copy holding only this call's hits.
			return scores;
		}

		public virtual global::java.util.List cmpFingerprintToDirectory(Integer threshold, string match, string fingerprintFile, string directory)
		{
			CompareFingerprint comparison = new CompareFingerprint(match, fingerprintFile, directory, threshold.intValue(), null);
			ArrayList scoreList = new ArrayList();
			((List)scoreList).addAll(comparison.compareFingerprintDirectory());
			// Sorted so the highest score comes first before each pair is printed and the list
			// returned.
			Collections.sort(scoreList, new HightoLowScore());
			global::java.util.Iterator pairs = scoreList.iterator();
			while (true)
			{
				if (!pairs.hasNext())
				{
					break;
				}
				Pair pair = (Pair)pairs.next();
				java.lang.System.@out.println(string.Concat("fileName: ", (string)pair.getA(), " score: ", pair.getB()));
			}
			return scoreList;
		}

		public virtual void createDictAndTrim(java.lang.Double minIDF, java.lang.Double maxIDF, string config, string directory, string dictionary)
		{
			Dictionary dict = new Dictionary();
			dict.makeDictionary(config, directory, dictionary);
			dict.trimByIDF(minIDF.doubleValue(), maxIDF.doubleValue());
			// Saved after the trim, to the same path that makeDictionary was given.
			dict.saveDictionaryXML(dictionary);
		}

		public virtual void createFingerprint(string fingerprintFile, string dictionary, string outputFile, string outputConfig)
		{
			BitVectorFingerprinter bvf = new BitVectorFingerprinter(dictionary);
			if (outputConfig != null)
			{
				// Optional; when outputConfig is null, outputFields is not called.
				bvf.outputFields(outputConfig);
			}
			var bSets = bvf.computeFingerprint(fingerprintFile);
			bvf.generateXML(bSets, fingerprintFile, outputFile);
		}

		static API()
		{
			logger = LoggerFactory.getLogger(global::ikvm.@internal.ClassLiteral<API>.Value);
		}

		[global::System.Serializable]
		internal sealed class HightoLowScore : global::java.lang.Object, java.util.Comparator, java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
		{
			internal HightoLowScore()
			{
			}

			/// <summary>
			/// The arguments are compared in reverse, so higher scores sort first. For scores 30
			/// and 70, compare(30-pair, 70-pair) returns 70.compareTo(30), which is positive, so
			/// the 70 pair goes ahead.
			/// </summary>
			public int compare(Pair lowNum, Pair highNum)
			{
				return ((Integer)highNum.getB()).compareTo((Integer)lowNum.getB());
			}

			public int compare(object lowNum, object highNum)
			{
				// Bridges the untyped Comparator call. Each element must be a Pair whose second
				// value is an Integer, or a cast fails.
				return compare((Pair) lowNum, (Pair) highNum);
			}

			bool java.util.Comparator.equals(object obj)
			{
				return global::java.lang.Object.instancehelper_equals(this, obj);
			}

			/// <summary>
			/// Serialization is delegated to the IKVM runtime, which writes the object's fields the
			/// Java way.
			/// </summary>
			[global::System.Security.SecurityCritical]
			protected void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			{
				global::ikvm.@internal.Serialization.writeObject(this, info);
			}

			void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			{
				GetObjectData(info, context);
			}

			/// <summary>
			/// Deserialization constructor; it reads the fields back through the IKVM runtime.
			/// </summary>
			private HightoLowScore(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			{
				global::ikvm.@internal.Serialization.readObject(this, info);
			}
		}
	}
}
