/*
 * Reads a UTF-8 text file, decompressing it first when the name ends in ".gz", and splits it into
 * Token objects that carry start and end character offsets. In "tokens" mode it splits at
 * whitespace, and in "lines" mode it splits at line and form-feed breaks. The resulting list also
 * replaces the contents of the inherited tokenVectorMap under the key "null". A separate path,
 * tokenizeFile, passes the file to a TokenizerList built from tokenizer names and an optional
 * splitter, which addTokenizers gathers from an XML file or takes as a ready list.
 */
using System;
using java.io;
using java.lang;
using java.util;
using java.util.zip;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.tokenizers
{
    /// <summary>
    /// Adds file reading and mode selection on top of Tokenizer; the protected constructor at the
    /// end lets serialized instances be rebuilt through the base class.
    /// </summary>
    [System.Serializable]
    public class FileTokenizer : Tokenizer
    {
        /// <summary>
        /// since 2009:129
        /// </summary>
        internal ParseTokenizers parsedTokens_;
        /// <summary>
        /// since 2009:129
        /// </summary>
        protected internal string mode_;
        /// <summary>
        /// since 2009:130
        /// </summary>
        private List tokenizers_ = new Vector();
        /// <summary>
        /// since 2009:131
        /// </summary>
        private string splitter;

        /// <summary>
        /// since 2009:130
        /// </summary>
        public virtual void setMode(string mode)
        {
            // Case and surrounding spaces are ignored, so " Lines " is stored as "lines"; any
            // other value goes to handleExceptionThrow and mode_ is left unchanged.
            if (mode.Trim().Equals("tokens", StringComparison.OrdinalIgnoreCase) || mode.Trim().Equals("lines", StringComparison.OrdinalIgnoreCase))
            {
                this.mode_ = mode.ToLowerInvariant().Trim();
            }
            else
            {
                ExceptionHandler.handleExceptionThrow(new java.lang.Exception("FileTokenizer: Invalid mode (" + mode + ")"));
            }
        }

        /// <summary>
        /// since 2009:129
        /// changes:
        ///     2009:129 - added modes and reading of GZIP'ed files.
        /// </summary>
        protected internal virtual List readFile(string filename)
        {
            // Declared outside the try so the finally block can close whichever streams were
            // opened before a failure.
            BufferedReader bufferedReader = null;
            FileInputStream fileInputStream = null;
            GZIPInputStream gZIPInputStream = null;
            InputStreamReader inputStreamReader = null;
            try
            {
                // -- check if the file ends with ".gz"
                //    and wrap it in GZIP'ed streams
                if (filename.EndsWith(".gz", StringComparison.Ordinal))
                {
                    fileInputStream = new FileInputStream(filename);
                    gZIPInputStream = new GZIPInputStream(fileInputStream);
                    inputStreamReader = new InputStreamReader(gZIPInputStream, "UTF-8");
                    bufferedReader = new BufferedReader(inputStreamReader);
                }
                else
                {
                    fileInputStream = new FileInputStream(filename);
                    inputStreamReader = new InputStreamReader(fileInputStream, "UTF-8");
                    bufferedReader = new BufferedReader(inputStreamReader);
                }
                // beginIndex and endIndex count characters of the decoded text, not bytes, so
                // offsets for a .gz file refer to the decompressed content.
                java.lang.StringBuilder currentToken = new java.lang.StringBuilder("");
                int beginIndex = 0;
                int endIndex = 0;
                // Holding the map lock while clearing and refilling it means other code locking
                // tokenVectorMap never sees a half-built result from this file.
                lock (tokenVectorMap)
                {
                    tokenVectorMap.clear();
                    List tokenList = Collections.synchronizedList(new Vector());
                    lock (tokenList)
                    {
                        int read;
                        // read() yields one char per call and -1 at end of stream.
                        while ((read = bufferedReader.read()) != -1)
                        {
                            if (this.mode_.Equals("lines", StringComparison.OrdinalIgnoreCase))
                            {
                                // -- 0xA (LF), 0xD (CR), 0xC (FormFeed)
                                if ((0xA == read) || (0xD == read) || (0xC == read))
                                {
                                    // A trimmed token keeps the untrimmed span, so " x" yields "x"
                                    // with begin 0 and end 2, and a line of only spaces yields no
                                    // token.
                                    if (currentToken.ToString().Trim().Length > 0)
                                    {
                                        tokenList.add(
                                            new Token(currentToken.ToString().Trim(), beginIndex, endIndex));
                                    }
                                    endIndex += Character.charCount(read);
                                    // The next token starts after this separator, blank lines
                                    // included.
                                    beginIndex = endIndex;
                                    currentToken.delete(0, currentToken.length());
                                }
                                else
                                {
                                    currentToken.append((char)read);
                                    endIndex += Character.charCount(read);
                                }
                            }
                            else
                            {
                                // Any Character.isWhitespace char is a separator, and a run of
                                // them adds no empty tokens because the buffer is empty after the
                                // first.
                                if (Character.isWhitespace(read))
                                {
                                    if (currentToken.ToString().Trim().Length > 0)
                                    {
                                        tokenList.add(
                                            new Token(currentToken.ToString().Trim(), beginIndex, endIndex));
                                    }
                                    endIndex += Character.charCount(read);
                                    beginIndex = endIndex;
                                    currentToken.delete(0, currentToken.length());
                                }
                                else
                                {
                                    currentToken.append((char)read);
                                    endIndex += Character.charCount(read);
                                }
                            }
                        }

                        bufferedReader.close();
                        fileInputStream.close();
                        if (gZIPInputStream != null)
                        {
                            gZIPInputStream.close();
                        }
                        inputStreamReader.close();

                        // The last token has no separator after it, so it is added here once the
                        // stream is exhausted.
                        if (currentToken.ToString().Trim().Length > 0)
                        {
                            tokenList.add(
                                new Token(currentToken.ToString().Trim(), beginIndex, endIndex));
                        }
                        // Callers find this list under the literal string "null".
                        tokenVectorMap.put("null", tokenList);
                        return tokenList;
                    }
                }
            }
            catch (IOException e)
            {
                // The exception is passed on to ExceptionHandler instead of being rethrown here,
                // and control continues to the finally block.
                ExceptionHandler.handleException(e);
            }
            finally
            {
                try
                {
                    if (bufferedReader != null)
                    {
                        bufferedReader.close();
                    }
                    if (fileInputStream != null)
                    {
                        fileInputStream.close();
                    }
                    if (gZIPInputStream != null)
                    {
                        gZIPInputStream.close();
                    }
                    if (inputStreamReader != null)
                    {
                        inputStreamReader.close();
                    }
                }
                catch (IOException ioe)
                {
                    ExceptionHandler.handleException(ioe);
                }
            }
            // Reached only after an IOException was handled above, so tokenize returns null in
            // that case.
            return null;
        }

        /// <summary>
        /// The default is "tokens" mode with no splitter.
        /// </summary>
        public FileTokenizer():base()
        {
            // -- default is "tokens" ... and splitter is null since 2009:131
            this.mode_ = "tokens";
            this.splitter = null;
            this.mode_ = "tokens";
        }

        /// <summary>
        /// mode_ is set to "tokens" before setMode so the object still has a usable mode if the
        /// argument is rejected.
        /// </summary>
        public FileTokenizer(string mode):base()
        {
            this.mode_ = "tokens";
            this.splitter = null;
            setMode(mode);
        }

        /// <summary>
        /// This path does not use mode_ or readFile; its result, built from the names and splitter
        /// set by addTokenizers, replaces tokenVectorMap entirely.
        /// </summary>
        public virtual void tokenizeFile(string fileName)
        {
            // -- 2009:131 added splitter
            TokenizerList tokenizerList = new TokenizerList(tokenizers_);
            tokenizerList.setSplitter(splitter);
            tokenVectorMap = tokenizerList.tokenizeFile(fileName);
        }

        /// <summary>
        /// tokenize goes through readFile, so a subclass that overrides readFile changes what
        /// tokenize returns.
        /// </summary>
        override public List tokenize(string filename)
        {
            return readFile(filename);
        }

        public virtual void addTokenizers(string xmlFile)
        {
            try
            {
                File file = new File(xmlFile);
                // Both external-entity features are turned off, so entity references to outside
                // resources are not pulled into the parsed document.
                org.jdom.input.SAXBuilder saxBuilder = new org.jdom.input.SAXBuilder();
                saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                org.jdom.Document doc = saxBuilder.build(file);
                org.jdom.Element root = doc.getRootElement();

                // -- get all the tokenizers
                java.util.Iterator tokenizers = root.getChildren("tokenizer").iterator();
                while (tokenizers.hasNext())
                {
                    org.jdom.Element nextTokenizer = (org.jdom.Element)tokenizers.next();
                    string tokenString = nextTokenizer.getAttributeValue("name");
                    // A splitter is read only when the first entry collected has a name containing
                    // "FileTokenizer"; its name and value attributes are joined with a space, so
                    // name "a" and value "b" give "a b".
                    if (tokenizers_.size() == 0 && tokenString.Contains("FileTokenizer"))
                    {
                        org.jdom.Element splitterElement = nextTokenizer.getChild("splitter");
                        if (splitterElement != null)
                        {
                            splitter = splitterElement.getAttributeValue("name") + " "
                        + splitterElement.getAttributeValue("value");
                        }
                    }
                    // An optional parameter follows the name after a space, so name "X" with
                    // parameter "3" is stored as "X 3".
                    if (nextTokenizer.getAttributeValue("parameter") != null)
                    {
                        tokenString = tokenString + " " + nextTokenizer.getAttributeValue("parameter");
                    }
                    // Entries are appended, so repeated calls add to the names gathered earlier.
                    tokenizers_.add(tokenString.Trim());
                }
            }
            catch (org.jdom.JDOMException e)
            {
                ExceptionHandler.handleException(e);
            }
            catch (IOException e)
            {
                ExceptionHandler.handleException(e);
            }
        }

        /// <summary>
        /// The caller's list object itself is kept, so later XML-based calls append into that same
        /// list.
        /// </summary>
        public virtual void addTokenizers(List tokenizerNames)
        {
            tokenizers_ = tokenizerNames;
        }

        /// <summary>
        /// Rebuilds a serialized instance by handing the data straight to the base constructor.
        /// </summary>
        protected FileTokenizer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
