/*
 * Compares two fingerprints by writing both into one temporary .sdbf file and running the external
 * sdhash tool in compare mode on it, with the minimum score as threshold. The score is parsed from
 * the text after the last "|" of the tool's output. The raw output is kept in a field, so
 * printScore shows whatever the most recent getScore call produced.
 */
using edu.quaromex.lorsatix.utility;
using java.io;
using java.lang;
using org.slf4j;
using Thread = java.lang.Thread;
namespace edu.quaromex.lorsatix.matcher
{
	public class SdHashFingerprintMatcher : FingerprintMatcher
	{
		private string threadName;

		private java.util.Random generator;

		private string sdHashCmpScore;

		private static Logger logger;

		public SdHashFingerprintMatcher()
		{
			// The thread name is captured once, at construction, with whitespace removed because
			// it becomes part of the temp file name prefix.
			this.threadName = java.lang.String.instancehelper_replaceAll(Thread.currentThread().getName(), "\\s", "");
			// Seeded with the current time; its values only serve to vary temp file prefixes.
			this.generator = new java.util.Random(java.lang.System.currentTimeMillis());
		}

		public override int getScore(string fingerprint1, string fingerprint2)
		{
            string prefix = new StringBuilder().append(this.threadName).append(this.randomGenerator()).toString();
            Integer score = Integer.valueOf(0);
            try {
                File file = File.createTempFile(prefix, ".sdbf");
                BufferedWriter bufferedWriter = new BufferedWriter(new OutputStreamWriter(new FileOutputStream(file), "UTF-8"));
                try {
                    bufferedWriter.write(fingerprint1);
                    bufferedWriter.write(fingerprint2);
                } finally {
                    bufferedWriter.close();
                }
                string threshold = java.lang.String.valueOf(this.getMinimumScore());
                // Error output is merged into standard output, so the loop below reads both until
                // the process closes its stream.
                InputStream inputStream = new ProcessBuilder(new string[] { "sdhash", "-c", file.getCanonicalPath(), "-t", threshold }).redirectErrorStream(true).start().getInputStream();
                try {
                    BufferedReader bufferedReader = new BufferedReader(new InputStreamReader(inputStream, "UTF-8"));
                    try {
                        StringBuilder stringBuilder = new StringBuilder();
                        string line;
                        while ((line = bufferedReader.readLine()) != null) {
                            stringBuilder.append(line).append("\n");
                        }
                        file.delete();
                        this.sdHashCmpScore = stringBuilder.toString();
                        // Empty tool output gives a score of 0.
                        if (this.sdHashCmpScore.Length == 0) {
                            return 0;
                        }
                        // For output ending in "x|y|100", this yields "100".
                        string scoreText = java.lang.String.instancehelper_trim(stringBuilder.substring(stringBuilder.lastIndexOf("|") + 1, stringBuilder.length()));
                        // Exactly "100" maps to Global.MAX_SCORE. Otherwise the first character is
                        // dropped before parsing; on a parse failure the score stays 0 and the
                        // text goes to Global.debug.
                        if (scoreText == "100") {
                            score = Integer.valueOf(Global.MAX_SCORE);
                        } else {
                            try {
                                score = Integer.valueOf(Integer.parseInt(scoreText.Substring(1)));
                            } catch (NumberFormatException) {
                                Global.debug("ERROR", scoreText);
                            }
                        }
                    } finally {
                        bufferedReader.close();
                    }
                } finally {
                    inputStream.close();
                }
            } catch (IOException ex) {
                // On an I/O failure the score reached so far is returned, which is 0 if nothing
                // was parsed.
                ex.printStackTrace();
            }
            return score.intValue();
		}

		private string randomGenerator()
		{
			// Gives a value in the range [0, 0.5) as text.
			return java.lang.String.valueOf(this.generator.nextDouble() * 0.5);
		}

		/// <summary>
		/// Before any getScore call the stored output is still null.
		/// </summary>
		public virtual void printScore()
		{
			java.lang.System.@out.println("********Fingerprint Score*********");
			java.lang.System.@out.println(this.sdHashCmpScore);
		}

		public override string toString()
		{
			return "SdHashFingerprintMatcher";
		}

		static SdHashFingerprintMatcher()
		{
			SdHashFingerprintMatcher.logger = LoggerFactory.getLogger(ikvm.runtime.Util.getClassFromTypeHandle(typeof(SdHashFingerprintMatcher).TypeHandle));
		}
    }
}
