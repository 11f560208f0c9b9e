/*
 * Holds the settings of one experiment trial (dataset, file source, tokenizer names, sampling
 * parameters, IDF range, fingerprinter and matcher names, minimum score, mangler and splitter)
 * together with values computed later, the fingerprint bytes and the random seed. The constructors
 * fill in the settings, and the copy constructor clones only those settings. set, setRandomSeed
 * and setRandom then attach the per-trial results and randomness. toString renders everything as
 * one labelled line per item, adding the file and fingerprint lines only once those values exist.
 */
using System;

using java.lang;
using StringBuilder = System.Text.StringBuilder;
using File = java.io.File;
using String = System.String;
using Base64 = org.apache.xerces.impl.dv.util.Base64;

using Integer = java.lang.Integer;
using Double = java.lang.Double;
using Boolean = java.lang.Boolean;
using Random = java.util.Random;
using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;

using edu.quaromex.lorsatix.utility;
using java.util;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.dictionary;

namespace edu.quaromex.lorsatix.experiment
{
    sealed class TrialParameters : java.lang.Object
    {

        //Parameters
        String dataset;
        double sampleParameter;
        double dictionarySampleParameter;
        FileLister fileSource;
        String fingerprinterName;
        String matcherName;
        String mangler;
        String splitter;
        /// <summary>
        /// Stays null unless the full or copy constructor supplies one, and getIDFRange hands back
        /// this same reference.
        /// </summary>
        Pair idfRange = null;
        int minScore = 0;

        int experimentID;
        List tokenizerNames = null;
        Token file_token;
        /// <summary>
        /// Null until set(Fingerprint) runs, and while it is null toString leaves out the
        /// Fingerprint line.
        /// </summary>
        byte[] fingerprint; // computed
        /// <summary>
        /// Zero until setRandomSeed runs, and setRandom alone does not change it.
        /// </summary>
        long randomSeed;  // computed

        /// <summary>
        /// Null until setRandom or setRandomSeed runs; none of the constructors fill it, so
        /// getRandom can return null.
        /// </summary>
        Random random;
        /// <summary>
        /// Each of the three constructors sets this to null.
        /// </summary>
        Dictionary dictionary;

        /// <summary>
        /// Leaves every setting null or zero, and the fingerprint, seed, generator and file token
        /// keep their field defaults as well.
        /// </summary>
        protected internal TrialParameters()
        {
            dataset = null;
            this.fileSource = null;
            this.dictionarySampleParameter = 0;
            this.sampleParameter = 0;
            this.dictionary = null;
            this.fingerprinterName = null;
            this.matcherName = null;
            this.mangler = null;
            this.splitter = null;
            this.minScore = 0;
            idfRange = null;
            this.tokenizerNames = null;
            experimentID = 0;
        }

        /// <summary>
        /// Stores the arguments as given, with no checks, so null names or lists pass straight
        /// through to the getters and to toString.
        /// </summary>
        protected internal TrialParameters(int experimentID, String datasetName,
                                       FileLister fileSource,
                                       List tokenizerNames,
                                       double dictionarySampleParameter,
                                       double sampleParameter, Pair idfRange,
                                       String fingerprinterName, 
                                       String matcherName, int minScore, String mangler, 
                                       String splitter
                                       )
        {

            this.dataset = datasetName;
            this.fileSource = fileSource;
            this.tokenizerNames = tokenizerNames;
            this.dictionarySampleParameter = dictionarySampleParameter;
            this.sampleParameter = sampleParameter;
            this.fingerprinterName = fingerprinterName;
            this.matcherName = matcherName;
            this.mangler = mangler;
            this.splitter = splitter;
            this.idfRange = idfRange;
            this.minScore  = minScore;
            this.experimentID = experimentID;
            this.dictionary = null;

        }



        /// <summary>
        /// Replaces the generator without updating randomSeed, so after this call getRandomSeed may
        /// not describe the generator that getRandom returns.
        /// </summary>
        public void setRandom(Random rand) {
            this.random = rand;
        }


        public String getMangler()
        {
            return mangler;
        }

        public String getMatcherName()
        {
            return matcherName;
        }

        public Token getFileToken()
        {
            return file_token;
        }

        public Pair getIDFRange()
        {
            return idfRange;
        }

        public List getTokenizerNames()
        {
            return tokenizerNames;
        }

        /// <summary>
        /// Boxes the int ID into a java.lang.Integer on each call.
        /// </summary>
        public Integer getExperimentID()
        {
            return Integer.valueOf(experimentID);
        }

        public String getDataset()
        {
            return dataset;
        }

        public double getSampleParameter()
        {
            return sampleParameter;
        }

        public int getMinScore()
        {
            return minScore;
        }

        public double getDictionarySampleParameter()
        {
            return dictionarySampleParameter;
        }

        public String getFingerprinterName()
        {
            return fingerprinterName;
        }

        public FileLister getFileSource()
        {
            return fileSource;
        }

        public String getSplitter()
        {
            return splitter;
        }

        public Random getRandom()
        {
            return random;
        }

        /// <summary>
        /// Copies only the settings, reading them through the getters, and the list, pair and file
        /// source references are shared with the source object rather than duplicated. The
        /// fingerprint, seed, generator and file token are not carried over, so the copy starts
        /// without any per-trial results.
        /// </summary>
        protected internal TrialParameters(TrialParameters parameters)
        {
            this.dataset = parameters.getDataset();
            this.fileSource = parameters.getFileSource();
            this.tokenizerNames = parameters.getTokenizerNames();
            this.dictionarySampleParameter = parameters.getDictionarySampleParameter();
            this.sampleParameter = parameters.getSampleParameter();
            this.dictionary = null;
            this.fingerprinterName = parameters.getFingerprinterName();
            this.matcherName = parameters.getMatcherName();
            this.mangler = parameters.getMangler();
            this.splitter = parameters.getSplitter();
            this.idfRange = parameters.getIDFRange();
            this.minScore = parameters.getMinScore();
            this.experimentID = parameters.getExperimentID().intValue();
        }

        /// <summary>
        /// Keeps only the fingerprint's byte array, not the Fingerprint itself, and fp must not be
        /// null.
        /// </summary>
        protected internal void set(Fingerprint fp)
        {
            this.fingerprint = fp.getFingerprint();
        }

        /// <summary>
        /// Stores the seed and builds a fresh java.util.Random from it, so two trials given the
        /// same seed draw the same sequence.
        /// </summary>
        public void setRandomSeed(long randomSeed)
        {
            this.randomSeed = randomSeed;
            this.random = new Random(randomSeed);
        }


        public byte[] getFingerprint()
        {
            return fingerprint;
        }

        public long getRandomSeed()
        {
            return randomSeed;
        }

        public override System.String toString()
        {
            StringBuilder retval = new StringBuilder();
            // Each entry goes through the %s%n format, which ends it with the platform line
            // separator.
            retval.Append((java.lang.String.format("%s%n", "Random Seed: " + randomSeed)));

            retval.Append((java.lang.String.format("%s%n", "Dataset: " + dataset)));
            retval.Append((java.lang.String.format("%s%n", "Fingerprinter name:  " + fingerprinterName)));
            retval.Append((java.lang.String.format("%s%n", "Matcher: " + matcherName + " (" + minScore + ")")));
            // Values of 1 or more are shown as a count, so 50 gives "50.0 (count)"; smaller values
            // are multiplied by 1000 and suffixed with %, so 0.5 gives "500.0%".
            System.String sDictSampleParameter = ((dictionarySampleParameter >= 1) ? java.lang.String.valueOf(dictionarySampleParameter) + " (count)" : java.lang.String.valueOf(dictionarySampleParameter * 1000) + "%");
            retval.Append((java.lang.String.format("%s%n", "Dictionary Parameter: " + sDictSampleParameter)));

            retval.Append((java.lang.String.format("%s%n", "Tokenizers:  " + tokenizerNames)));
            retval.Append((java.lang.String.format("%s%n", "Mangler: " + mangler)));
            retval.Append((java.lang.String.format("%s%n", "Splitter: " + splitter)));
            // The file and byte-range lines appear only when a file token is present, and the
            // range runs from the token's start byte to its end byte.
            if (file_token != null)
            {
                retval.Append((java.lang.String.format("%s%n", "File: " + file_token)));
                retval.Append((java.lang.String.format("%s%n", "File Bytes: " + file_token.start_byte() + "-" + file_token.end_byte())));
            }
            if (fingerprint != null)
            {
                // The raw fingerprint bytes are Base64-encoded so they print as text.
                retval.Append((java.lang.String.format("%s%n", "Fingerprint: " + Base64.encode(fingerprint))));
            }
            return retval.ToString();
        }

    }
}
