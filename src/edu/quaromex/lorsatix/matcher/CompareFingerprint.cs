/*
 * Scores every file in a directory against one reference fingerprint and reports the results. The
 * constructor builds the matcher from a name, queues the directory's files, clamps the minimum
 * score and loads the dictionary and, on the normal path, the reference fingerprints.
 * compareFingerprintDirectory then fingerprints the queued files in bulk and hands them to
 * BulkMatcher, together with the shared score map and a thread count. Results sit in two places:
 * the score map, keyed from high to low and read by iterator, printScores and writeScores, and
 * resultSet, a list of name and score pairs that saveScores writes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using java.lang;
using java.util;
using java.io;
using IKVM.Attributes;
using ikvm.@internal;
using ikvm.lang;
using org.slf4j;
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.matcher
{
    /// <summary>
    /// Iterable over the score map's entries, so both Java iteration and C# foreach walk scores
    /// from highest to lowest.
    /// </summary>
    [Implements(new string[] { "java.lang.Iterable" })]
    [Signature("Ljava/lang/Object;Ljava/lang/Iterable<Ljava/util/Map$Entry<Ljava/lang/Integer;Ljava/util/List<Ljava/lang/String;>;>;>;")]
    public class CompareFingerprint : Object, Iterable, System.Collections.IEnumerable
    {
        // Its queue is loaded in the constructor and later read by BulkFingerprinter as the set of
        // files to fingerprint.
        protected internal FileLister fileLister;

        // Left null when the fingerprint file name contains "nSquared";
        // compareFingerprintDirectory reads the first of its Base64 fingerprints as the reference.
        protected internal Fingerprinter fingerprint;

        internal FingerprintMatcher matcherField;

        internal int minimumScoreField;

        internal Dictionary dictionaryField;

        // Maps a score to the list of file names with that score, ordered highest first by
        // HightoLowScore; it is wrapped as synchronized because it is handed to BulkMatcher along
        // with a thread count.
        [Signature("Ljava/util/SortedMap<Ljava/lang/Integer;Ljava/util/List<Ljava/lang/String;>;>;")]
        internal SortedMap scoresField;

        internal int maxThreadField;

        // Replaced by a new list on each compareFingerprintDirectory call, so it holds only the
        // latest run's pairs.
        [Signature("Ljava/util/ArrayList<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
        protected internal ArrayList resultSet = new ArrayList();

        // First reference fingerprint, set only on the non-"nSquared" path of the constructor.
        protected internal Fingerprint fing;

        private static Logger logger;

        // Builds one line per file, from Global.MAX_SCORE down to minimum_score, as "name|score"
        // with the score zero-padded to three digits; it probes each score by value, so the order
        // does not depend on how the map iterates.
        [LineNumberTable(new byte[] { 123, 102, 98, 111, 118, 127, 21, 127, 43, 127, 35, 127, 28, 101, 226, 57, 233, 74, 99, 223, 26 })]
        private string getScores()
        {
            StringBuilder stringBuilder = new StringBuilder();
            bool anyScores = false;
            for (int i = Global.MAX_SCORE; i >= this.minimum_score; i--)
            {
                if (this.scores.containsKey(Integer.valueOf(i)))
                {
                    Iterator enumerator = ((List)this.scores.get(Integer.valueOf(i))).iterator();
                    while (enumerator.hasNext())
                    {
                        string fileName = (string)enumerator.next();
                        // Padding by range: 42 becomes "name|042", 7 becomes "name|007", and
                        // scores of 100 or more are written as they are.
                        if (i < 100 && i >= 10)
                        {
                            stringBuilder.append(String.format("%s%n", new object[]
                            {
                                fileName + "|0" + i.ToString()
                            }));
                        }
                        else
                        {
                            if (i < 10)
                            {
                                stringBuilder.append(String.format("%s%n", new object[]
                                {
                                    fileName + "|00" + i.ToString()
                                }));
                            }
                            else
                            {
                                stringBuilder.append(String.format("%s%n", new object[]
                                {
                                    fileName + "|" + i.ToString()
                                }));
                            }
                        }
                    }
                    // Set as soon as a score key is present, even if its file list is empty.
                    anyScores = true;
                }
            }
            // Reached only when no score between the maximum and the minimum has a key, which
            // gives one message line and no trailing newline.
            if (!anyScores)
            {
                stringBuilder.append(String.format("%s", new object[]
                {
                    "CompareDictionary: There are no files in the directory with a score higher than " + this.minimum_score
                }));
            }
            return stringBuilder.ToString();
        }

        // The minimum score falls back to Global.MIN_SCORE, not to the nearest bound, when it is
        // out of range: a value above Global.MAX_SCORE becomes the minimum too.
        [LineNumberTable(new byte[]
        {
            16, 136, 145, 154, 108, 139, 182, 125, 175, 110,
            113, 252, 69, 112
        })]
        public CompareFingerprint(string match, string fingerprintFile, string directory, int minimumScore, string dictionary)
        {
            // The matcher is built from the class name string; only its simple class name is
            // passed on to BulkMatcher later.
            this.matcherField = (FingerprintMatcher)ObjectBuilder.buildObject(match);
            TreeMap treeMap = new TreeMap(new CompareFingerprint.HightoLowScore());
            this.scoresField = Collections.synchronizedSortedMap(treeMap);
            this.fileLister = new FileLister(directory);
            // The queue must be loaded here, before compareFingerprintDirectory asks
            // BulkFingerprinter to read the lister.
            this.fileLister.loadQueue();
            this.minimumScoreField = ((minimumScore < Global.MIN_SCORE || minimumScore > Global.MAX_SCORE) ? Global.MIN_SCORE : minimumScore);
            // A fingerprint path containing "nSquared" loads only the dictionary, leaving
            // fingerprint and fing unset.
            if (!fingerprintFile.Contains("nSquared"))
            {
                this.fingerprint = new Fingerprinter(fingerprintFile, dictionary);
                this.dictionaryField = this.fingerprint.getDictionary();
                this.fing = (Fingerprint)this.fingerprint.getBase64Fingerprints().get(0);
            }
            else
            {
                this.dictionaryField = new Dictionary(dictionary);
            }
            // One thread per available processor is the count given to BulkMatcher.
            this.maxThreadField = Runtime.getRuntime().availableProcessors();
        }

        // Entries come in descending score order because the backing TreeMap uses HightoLowScore.
        [Signature("()Ljava/util/Iterator<Ljava/util/Map$Entry<Ljava/lang/Integer;Ljava/util/List<Ljava/lang/String;>;>;>;")]
        [LineNumberTable(96)]
        public virtual Iterator iterator()
        {
            return this.scores.entrySet().iterator();
        }

        // Fingerprints every queued file with the same dictionary as the reference, matches them
        // against the reference's first fingerprint, and returns the resulting name and score
        // pairs, which also become resultSet.
        [Signature("()Ljava/util/List<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
        [LineNumberTable(new byte[]
        {
            57, 143, 166, 182, 122, 111, 111, 223, 9, 145,
            111, 143, 191, 9, 158, 127, 16, 159, 10, 216,
            159, 28, 127, 38, 162
        })]
        public virtual List compareFingerprintDirectory()
        {
            logger.info("Starting");
            ArrayList directoryFingerprints = new ArrayList();
            // Directory files are always fingerprinted with "BitVectorFingerprinter", whatever
            // fingerprinter produced the reference.
            BulkFingerprinter bulkFingerprinter = new BulkFingerprinter(this.dictionary, "BitVectorFingerprinter");
            logger.info("Directory {}", this.fileLister.getDirectory());
            logger.info("Calling BulkFingerprinter");
            logger.info("Fingerprinting");
            java.lang.System.err.println("Fingerprinting: " + java.lang.System.currentTimeMillis());
            // BulkMatcher is given the matcher's name, not this instance.
            string matcherName = this.matcher.getClass().getSimpleName();
            logger.info("Calling BulkMatcher");
            logger.info("Matching");
            java.lang.System.err.println("Matching " + java.lang.System.currentTimeMillis());
            directoryFingerprints.addAll(bulkFingerprinter.computeAllFingerprints("BitVectorFingerprinter", this.dictionary, this.fileLister));
            java.lang.System.@out.println("FileLister:Size " + this.fileLister.getFileListerArray().Length);
            java.lang.System.@out.println("Results Size: " + directoryFingerprints.size());
            // The shared score map is passed in here.
            BulkMatcher bulkMatcher = new BulkMatcher(matcherName, this.scores, this.maxThread);
            // The first pass only prints each file and its score; its list is not kept.
            Iterator enumerator = bulkMatcher.cmpFingToDirectory((Fingerprint)this.fingerprint.getBase64Fingerprints().get(0), directoryFingerprints).iterator();
            while (enumerator.hasNext())
            {
                Pair pair = (Pair)enumerator.next();
                java.lang.System.@out.println("file: " + (string)pair.getA() + " score: " + pair.getB());
            }
            // The pairs are kept in resultSet, which saveScores writes.
            this.resultSet = new ArrayList(bulkMatcher.compareAllFingerprints((Fingerprint)this.fingerprint.getBase64Fingerprints().get(0), directoryFingerprints));
            return this.resultSet;
        }

        // Appends to the file instead of overwriting it, one unpadded "name|score" line per pair
        // in resultSet, so the format differs from getScores; an IOException goes to
        // ExceptionHandler and is not thrown on.
        [LineNumberTable(new byte[]
        {
            102, 127, 5, 148, 159, 1, 159, 22, 122, 255,
            125, 57, 255, 17, 71, 159, 115, 2, 98, 135
        })]
        public virtual void saveScores(string fileName)
        {
            java.lang.System.@out.println("Writing Scores to " + fileName);
            try
            {
                // The true argument opens the FileWriter in append mode.
                PrintWriter printWriter = new PrintWriter(new BufferedWriter(new FileWriter(fileName, true)));
                try
                {
                    // Writes resultSet, not the score map: the pairs of the last
                    // compareFingerprintDirectory call, none before it.
                    Iterator enumerator = this.resultSet.iterator();
                    while (enumerator.hasNext())
                    {
                        Pair pair = (Pair)enumerator.next();
                        printWriter.println((string)pair.getA() + "|" + pair.getB());
                    }
                }
                finally
                {
                    // Closing also flushes the buffered lines, and it runs even if a write throws.
                    printWriter.close();
                }
            }
            catch (IOException cause)
            {
                ExceptionHandler.handleException(cause);
            }
        }

        // Prints the same text that writeScores saves.
        [LineNumberTable(new byte[] { 160, 85, 114 })]
        public virtual void printScores()
        {
            java.lang.System.@out.println(this.getScores());
        }

        // Overwrites the file with the getScores text encoded as UTF-8; IO failures go to
        // ExceptionHandler.
        [LineNumberTable(new byte[]
        {
            160, 95, 144, 113, 103, 108, 184, 2, 97, 134,
            127, 5
        })]
        public virtual void writeScores(string filename)
        {
            logger.info("Filename: {}", filename);
            try
            {
                OutputStreamWriter outputStreamWriter = new OutputStreamWriter(new FileOutputStream(filename), "UTF-8");
                BufferedWriter bufferedWriter = new BufferedWriter(outputStreamWriter);
                // The writer is closed even when write throws.
                try
                {
                    bufferedWriter.write(this.getScores());
                }
                finally
                {
                    bufferedWriter.close();
                }
            }
            catch (IOException cause)
            {
                ExceptionHandler.handleException(cause);
            }
            // Printed after the attempt, including when it failed.
            java.lang.System.@out.println("Writing scores to " + filename);
        }

        [LineNumberTable(37)]
        static CompareFingerprint()
        {
            CompareFingerprint.logger = LoggerFactory.getLogger(ClassLiteral<CompareFingerprint>.Value);
        }

        // Adapts the Java iterator so C# foreach sees the same score-map entries as iterator().
        [HideFromJava]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return new IterableEnumerator(this);
        }

        // These properties expose the fields read-only outside the class; the constructor writes
        // the backing fields directly.
        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal FingerprintMatcher matcher
        {
            [HideFromJava]
            get
            {
                return this.matcherField;
            }
            [HideFromJava]
            private set
            {
                this.matcherField = value;
            }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal int minimum_score
        {
            [HideFromJava]
            get
            {
                return this.minimumScoreField;
            }
            [HideFromJava]
            private set
            {
                this.minimumScoreField = value;
            }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal Dictionary dictionary
        {
            [HideFromJava]
            get
            {
                return this.dictionaryField;
            }
            [HideFromJava]
            private set
            {
                this.dictionaryField = value;
            }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal SortedMap scores
        {
            [HideFromJava]
            get
            {
                return this.scoresField;
            }
            [HideFromJava]
            private set
            {
                this.scoresField = value;
            }
        }

        [Modifiers(Modifiers.Protected | Modifiers.Final)]
        protected internal int maxThread
        {
            [HideFromJava]
            get
            {
                return this.maxThreadField;
            }
            [HideFromJava]
            private set
            {
                this.maxThreadField = value;
            }
        }

        // Comparator that reverses the natural Integer order, so larger scores sort first in the
        // score map.
        [System.Serializable]
        [InnerClass(null, Modifiers.Private | Modifiers.Static)]
        [SourceFile("CompareFingerprint.java")]
        [Modifiers(Modifiers.Super)]
        [Implements(new string[] { "java.util.Comparator", "java.io.Serializable" })]
        [Signature("Ljava/lang/Object;Ljava/util/Comparator<Ljava/lang/Integer;>;Ljava/io/Serializable;")]
        internal sealed class HightoLowScore : Object, Comparator, java.io.Serializable.__Interface, ISerializable
        {
            private const long serialVersionUID = 5679507537454070748L;

            [LineNumberTable(50)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public int compare(Integer a, Integer b)
            {
                // Swapping the operands reverses the order: compare(90, 40) is negative, so 90
                // comes before 40.
                return b.compareTo(a);
            }

            [LineNumberTable(new byte[] { 159, 187, 104 })]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public HightoLowScore()
            {
            }

            // Untyped bridge used by TreeMap; a key that is not an Integer throws
            // ClassCastException here.
            [Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
            [LineNumberTable(42)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public int compare(object a, object b)
            {
                return this.compare((Integer)a, (Integer)b);
            }

            [HideFromJava]
            bool Comparator.equals(object a)
            {
                return base.equals(a);
            }

            // Serialization is delegated to the Java runtime so that the comparator, and a map
            // that holds it, can be serialized.
            [System.Security.SecurityCritical]
            [HideFromJava]
            protected void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                Serialization.writeObject(this, info);
            }

            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                this.GetObjectData(info, context);
            }

            [HideFromJava]
            protected HightoLowScore(SerializationInfo info, StreamingContext context)
            {
                Serialization.readObject(this, info);
            }
        }
    }
}
