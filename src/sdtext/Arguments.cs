/*
 * Holds one value holder per command-line option, plus the spec string used to register each
 * option. Subclasses read the holders after parsing. Unset strings read as null, and the doubles
 * keep their initial value until ApiTest.runTest replaces values that are not above zero.
 */
using argparser;
using java.util;

namespace sdtext
{

	public abstract class Arguments : global::java.lang.Object
	{
		internal StringHolder input;
		internal StringHolder output;
		internal StringHolder dictionary;
		internal StringHolder fingerprint;
		/// <summary>
		/// Holds several fingerprint values, which TESTFINGERPRINT reads as StringHolder entries.
		/// It starts with room for 10 and can grow.
		/// </summary>
		internal Vector fingerprintVec;
		internal StringHolder config;
		internal StringHolder debug;
		internal StringHolder directory;
		internal StringHolder matcher;
		internal DoubleHolder minIDF;
		internal DoubleHolder maxIDF;
		internal DoubleHolder minScore;

		public Arguments()
		{
			input = new StringHolder();
			output = new StringHolder();
			dictionary = new StringHolder();
			fingerprint = new StringHolder();
			fingerprintVec = new Vector(10);
			config = new StringHolder();
			debug = new StringHolder();
			directory = new StringHolder();
			matcher = new StringHolder();
			minIDF = new DoubleHolder();
			maxIDF = new DoubleHolder();
			minScore = new DoubleHolder();
		}

		/// <summary>
		/// Each subclass decides how a logging level is applied.
		/// </summary>
		internal abstract void setLoggingLvl(string loggingLvl);

		/// <summary>
		/// Each spec gives the short and long flags, a conversion (%s for text, %f for a number),
		/// an optional {[low,high]} range, and help text after #.
		/// </summary>
		public virtual string getInputSpec()
		{
			return "-i,--input %s #FileName to read for input";
		}

		public virtual string getOutputSpec()
		{
			return "-o,--output %s #Filename to write output";
		}

		public virtual string getDictionarySpec()
		{
			return "-d,--dictionary %s #Filename containing dictionary";
		}

		public virtual string getFingerprintSpec()
		{
			return "-f, --fingerprint %s #Filename containing fingerprint";
		}

		public virtual string getConfigSpec()
		{
			return "-c, --config %s #Filename of configuration file";
		}

		public virtual string getDebugSpec()
		{
			return
				"-q, --debug %s #Path to to directory to save log file [default logging is turned off]";
		}

		public virtual string getDirectorySpec()
		{
			return "-p, --directory %s #Path to a directory";
		}

		public virtual string getMatcherSpec()
		{
			return "-m, --matcher %s #Name of matcher to use";
		}

		public virtual string getMinIdfSpec()
		{
			// The range 0 to 1 matches the 0.0 and 1.0 that runTest substitutes for unset values.
			return
				"-l, --min-idf %f {[0,1]} #minimum normalized IDF (0.0 - 1.0) to consider in dictionary, default = 0.0 ";
		}

		public virtual string getMaxIdfSpec()
		{
			return
				"-h, --max-idf %f {[0,1]} #maximum normalized IDF (0.0 - 1.0) to consider in dictionary, default = 1.0 ";
		}

		public virtual string getMinScoreSpec()
		{
			// The range is 0 to 100; runTest truncates the value to an int before use.
			return
				"-s, --min-score %f {[0,100]} #minimum score (0-100) required for results to be output";
		}
	}
}
