/*
 * Holds shared settings: fixed constants, a debug printer that tags messages with the caller's
 * location, properties read once from the classpath resource sdtext.properties, and four Unifont
 * fonts built when the class first loads.
 */
using System;
using ikvm.extensions;

namespace edu.quaromex.lorsatix.utility
{
   sealed public class Global : java.lang.Object
   {
        private static java.awt.Font unifont12;
        private static java.awt.Font unifont14;
        private static java.awt.Font boldUnifont12;
        private static java.awt.Font boldUnifont14;
    
        public const bool ALL_FILES = true;
        public const bool XML_ONLY = false;
        public const int MIN_SCORE = 0;
        public const int MAX_SCORE = 100;
        public const string fileEncoding = "UTF-8";
        public const string fileNameExperimentTracker = "current.results";
        public const string sdHashFilePath = "sdhash";

        public const double FALSEPOSPROB = 0.00001;
        /// <summary>
        /// PRECISION through DICTIONARY_SIZE are distinct consecutive values from 0 to 7.
        /// </summary>
        public const int PRECISION = 0;
        public const int RECALL = 1;
        public const int FSCORE = 2;
        public const int TRUE_POSITIVE = 3;
        public const int FALSE_POSITIVE = 4;
        public const int TRUE_NEGATIVE = 5;
        public const int FALSE_NEGATIVE = 6;
        public const int DICTIONARY_SIZE = 7;
        public const int COUNT = 3;

        public static void debug(string str, object o)
        {
            java.lang.StackTraceElement[] stackTraceElements = java.lang.Thread.currentThread().getStackTrace();
            // Index 2 is read as the frame of debug's caller. Its file name, cut at the last dot,
            // gives the class part, so "Parser.java" prints as "Parser".
            string className = stackTraceElements[2].getFileName().Substring(0, stackTraceElements[2].getFileName().LastIndexOf('.'));
            string methodName = stackTraceElements[2].getMethodName();
            string lineNo = java.lang.Integer.toString(stackTraceElements[2].getLineNumber());

            // Output looks like "Parser.parse.42 msg value"; String.valueOf prints null arguments
            // as "null" instead of throwing.
            Console.Out.WriteLine(className + "." + methodName + "." + lineNo + " " + java.lang.String.valueOf(str) + " " + java.lang.String.valueOf(o));
        }


        public static string getProperty(string key)
        {
            // Returns null for an absent key, including when the resource failed to load.
            return defaultProps.getProperty(key);
        }

        /// <summary>
        /// C# runs static field initializers before the static constructor body, so this object
        /// exists when load is called.
        /// </summary>
        static private java.util.Properties defaultProps = new java.util.Properties();

        static Global()
        {
            try
            {
                java.io.InputStream @in = ((java.lang.Class) typeof(Global)).getResourceAsStream("/sdtext.properties");
                try
                {
                    defaultProps.load(@in);
                }
                finally
                {
                    @in.close();
                }
            }
            catch (System.Exception e)
            {
                Console.Out.WriteLine("error here");
                e.printStackTrace();
            }

            unifont12 = new java.awt.Font("GNU Unifont", java.awt.Font.PLAIN, 12);
            unifont14 = new java.awt.Font("GNU Unifont", java.awt.Font.PLAIN, 14);
            boldUnifont12 = new java.awt.Font("GNU Unifont", java.awt.Font.BOLD, 12);
            boldUnifont14 = new java.awt.Font("GNU Unifont", java.awt.Font.BOLD, 14);
        }

        public static java.awt.Font unifontFont12
        {
            get { return unifont12; }
        }

        public static java.awt.Font unifontFont14
        {
            get { return unifont14; }
        }

        /// <summary>
        /// Despite the missing size suffix, this returns the 12-point bold font.
        /// </summary>
        public static java.awt.Font boldUnifontFont
        {
            get { return boldUnifont12; }
        }
    
        public static java.awt.Font boldUnifontFont14
        {
            get { return boldUnifont14; }
        }


    }
}
