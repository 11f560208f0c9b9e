/*
 * Extracts plain text from a document by running tika-app.jar from the libPath property as a child
 * Java process, copying its output line by line into a UTF-8 temp file. It then tokenizes that
 * file with a plain FileTokenizer in this instance's mode and stores the tokens under the "null"
 * key of tokenVectorMap. readFile always returns null, so the result lives only in that map, and
 * I/O errors are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using edu.quaromex.lorsatix.utility;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.logging;
using Math = java.lang.Math;
using Object = java.lang.Object;

namespace edu.quaromex.lorsatix.tokenizers
{
    [Serializable]
	public class TikaFileTokenizer : FileTokenizer
    {
        private static Logger logger;

        public TikaFileTokenizer()
			: base()
        {
            mode_ = "tokens";
        }

        protected internal override List readFile(string fileName)
        {
            string libPath = Global.getProperty("libPath");
            // Each argument is passed separately, so a fileName containing spaces needs no
            // quoting.
            string[] args = {"java", "-jar", libPath + "/tika-app.jar", "-t", fileName};
            ProcessBuilder p = new ProcessBuilder(args);
            // Merging stderr into stdout sends any error text from the child into the temp file,
            // where it is tokenized with the extracted text.
            p.redirectErrorStream(true);
            try
            {
                using (InputStream ins = p.start().getInputStream())
                using (BufferedReader sr = new BufferedReader(new InputStreamReader(ins, "UTF-8")))
                {
                    // new temp file to setup processor

                    File temp = File.createTempFile("outsideInOutput", null);
                    // This only backs up the explicit delete further down, which an exception
                    // could skip.
                    temp.deleteOnExit();
                    using (OutputStreamWriter sw = new OutputStreamWriter(new FileOutputStream(temp), "UTF-8"))
                    {
                        string line;
                        do
                        {
                            line = sr.readLine();
                            if (line != null)
                            {
                                // readLine strips the line terminator, so one is written back to
                                // keep the last word of a line apart from the next line's first.
                                sw.write(line);
                                sw.write("\n");
                            }
                        } while (line != null);
                        sw.flush();
                    }
                
                    // do not read in the entire file as a String
                    // setup and use FileTokenizer
                    tokenVectorMap.clear();
                    Vector tempVec = new Vector();
                    var fileTokenizer = new FileTokenizer(mode_);
                    fileTokenizer.tokenize(temp.getAbsolutePath());
                    tempVec.clear();
                    // The copy goes into a new Vector, so the map does not hold the inner
                    // tokenizer's own vector.
                    tempVec.addAll((Collection)fileTokenizer.getTokenVectorMap().get("null"));
                    tokenVectorMap.put("null", tempVec);
                    temp.delete();
                }
            }
            catch (IOException ie)
            {
                // If the failure comes before the clear above, tokenVectorMap still holds the
                // previous file's tokens.
                logger.severe("IOException reading File:" + fileName);
                ie.printStackTrace();
            }
            return null;
        }

        static TikaFileTokenizer()
        {
            logger = Logger.getLogger(ClassLiteral<TikaFileTokenizer>.Value.getName());
        }

        protected TikaFileTokenizer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
