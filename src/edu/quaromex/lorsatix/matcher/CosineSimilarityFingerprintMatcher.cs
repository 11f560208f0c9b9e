/*
 * Scores two bit-vector fingerprints by cosine similarity, scaled to Global.MAX_SCORE, and treats
 * a pair as a match when that score reaches the inherited minimum score. The byte-array getScore
 * does the arithmetic. The Fingerprint overload records both file names and the score on this
 * instance and returns it.
 */
using System.Runtime.CompilerServices;
using java.lang;
using IKVM.Attributes;
using ikvm.@internal;
using org.slf4j;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.matcher
{
    public class CosineSimilarityFingerprintMatcher : FingerprintMatcher
    {
        private static Logger logger;

        /// <summary>
        /// Each fingerprint becomes an AntlrBitSet; the score is shared degree divided by the
        /// square root of the product of both degrees, times Global.MAX_SCORE, truncated. For
        /// example, degrees 4 and 9 with 3 shared give 3 / 6 = 0.5, which is half of MAX_SCORE.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            13, 102, 239, 69, 103, 103, 103, 199, 102, 194,
            103
        })]
        public override int getScore(byte[] fp1, byte[] fp2)
        {
            if (fp1 == null || fp2 == null)
            {
                ExceptionHandler.handleException(new Exception("Null fingerprints given for matching"));
            }
            AntlrBitSet first = new AntlrBitSet(fp1);
            AntlrBitSet second = new AntlrBitSet(fp2);
            int firstDegree = first.degree();
            int secondDegree = second.degree();
            int result;
            // An empty side scores 0, which also avoids dividing by a zero norm.
            if (firstDegree == 0 || secondDegree == 0)
            {
                result = 0;
            }
            else
            {
                // This overwrites first with the intersection, so firstDegree had to be read
                // before this line.
                first.andInPlace(second);
                double sharedDegree = first.degree();
                double norm = Math.sqrt(firstDegree * secondDegree);
                result = (int)(sharedDegree / norm * Global.MAX_SCORE);
            }
            return result;
        }

        [LineNumberTable(new byte[] { 159, 168, 104 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CosineSimilarityFingerprintMatcher()
        {
        }

        [LineNumberTable(new byte[] { 159, 177, 105 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CosineSimilarityFingerprintMatcher(int score) : base(score)
        {
        }

        /// <summary>
        /// Integer.parseInt throws NumberFormatException on text that is not a number.
        /// </summary>
        [LineNumberTable(new byte[] { 159, 187, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CosineSimilarityFingerprintMatcher(string score) : base(Integer.parseInt(score))
        {
        }

        /// <summary>
        /// Inclusive threshold: a score equal to minimum_score counts as a match.
        /// </summary>
        [LineNumberTable(54)]
        public override bool match(byte[] fp1, byte[] fp2)
        {
            return this.getScore(fp1, fp2) >= this.minimum_score;
        }

        /// <summary>
        /// Synchronized because it writes comparedFile, compareFile and score on this one instance;
        /// the object it returns is this same instance, so its fields describe the most recent
        /// call.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            45, 108, 108, 120
        })]
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public override FingerprintMatcher getScore(Fingerprint fp1, Fingerprint fp2)
        {
            this.comparedFile = fp1.getFileName();
            this.compareFile = fp2.getFileName();
            this.score = this.getScore(fp1.getFingerprint(), fp2.getFingerprint());
            return this;
        }

        public override string toString()
        {
            return "CosineSimilarityFingerprintMatcher";
        }

        [LineNumberTable(21)]
        static CosineSimilarityFingerprintMatcher()
        {
            CosineSimilarityFingerprintMatcher.logger = LoggerFactory.getLogger(ClassLiteral<CosineSimilarityFingerprintMatcher>.Value);
        }
    }
}
