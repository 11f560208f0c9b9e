/*
 * Computes one similarity digest per piece of a file. The dictionary's tokenizers split the file
 * into keyed pieces. Each non-empty piece's tokens are joined with spaces, written to a temporary
 * file, and passed to an external sdhash process, whose merged output and error text becomes the
 * digest. Each digest is wrapped in a Fingerprint with the piece's tokens and the byte span from
 * its first token's start to its last token's end. Writers and streams are closed in finally
 * blocks through closeResource, and an I/O failure on one piece is printed while later pieces
 * still get fingerprints.
 */
using System;

namespace edu.quaromex.lorsatix.fingerprinter
{
    using edu.quaromex.lorsatix.tokenizers;
    using edu.quaromex.lorsatix.utility;

    public class SdhashFingerprinter : Fingerprinter
    {
        private java.util.Map tokenizedFileMap;

        private readonly java.util.Random generator;

        private readonly string threadName;

        private TokenizerList tokenizers;

        private string configFile;

        private static readonly org.slf4j.Logger logger;

        /// <summary>
        /// nextDouble lies in [0, 1), so the returned text is a value in [0, 0.5). It is used only
        /// to vary temp-file prefixes between pieces.
        /// </summary>
        private string randomGenerator()
        {
            return java.lang.String.valueOf(this.generator.nextDouble() * 0.5D);
        }

        public SdhashFingerprinter()
        {
            // The seed is the current time in milliseconds. The thread name added to each prefix
            // keeps instances on different threads apart.
            generator = new java.util.Random(java.lang.System.currentTimeMillis());
            // Whitespace is stripped so the name can sit inside a file prefix; for example, "pool
            // 1 worker" becomes "pool1worker".
            threadName = java.lang.String.instancehelper_replaceAll(java.lang.Thread.currentThread().getName(), "\\s", "");
            tokenizers = null;
            configFile = "";
        }

        public SdhashFingerprinter(string dictionaryFilename)
            : base(dictionaryFilename)
        {
            generator = new java.util.Random(java.lang.System.currentTimeMillis());
            threadName = java.lang.String.instancehelper_replaceAll(java.lang.Thread.currentThread().getName(), "\\s", "");
            tokenizers = null;
            configFile = "";
            // The tokenizer list is built from the names the dictionary reports.
            java.util.List tokenizerNames = dictionary.getTokenizerNames();
            tokenizers = new TokenizerList(tokenizerNames);
        }

        public virtual void setTokenizers(TokenizerList newTokenizers)
        {
            // A new list is built from the given list's names instead of storing the passed
            // object.
            tokenizers = new TokenizerList(newTokenizers.getNames());
        }

        public virtual void setTokenizers(string tokenizerConfigFileName)
        {
            tokenizers = new TokenizerList();
        }

        public override java.util.List computeFingerprint(string fileName)
        {
            java.util.ArrayList fingerprints = new java.util.ArrayList();
            // Pieces come from the dictionary's tokenizers, and each map entry's value is that
            // piece's token list.
            TokenizerList tokenizer = dictionary.getTokenizers();
            java.lang.StringBuilder pieceText = new java.lang.StringBuilder();
            java.util.Iterator pieces = tokenizer.tokenizeFile(fileName).entrySet().iterator();
            while (pieces.hasNext())
            {
                java.util.Map.Entry entry = (java.util.Map.Entry) pieces.next();
                // Empty pieces are skipped, since the span below reads the first and last token of
                // the list.
                if (((java.util.List) entry.getValue()).size() > 0)
                {
                    // Each piece's digest covers that piece's tokens alone.
                    pieceText.setLength(0);
                    java.util.Iterator tokens = ((java.util.List) entry.getValue()).iterator();
                    while (tokens.hasNext())
                    {
                        Token token = (Token) tokens.next();
                        // Tokens a and b give "a b ", with a trailing space.
                        pieceText.append(token).append(' ');
                    }
                    try
                    {
                        // The prefix is "sdhashFpr" plus the thread name plus the random value,
                        // and a null suffix gives the default ".tmp".
                        java.io.File pieceFile = java.io.File.createTempFile(new java.lang.StringBuilder().append("sdhashFpr").append(this.threadName).append(this.randomGenerator()).toString(), null);
                        java.io.BufferedWriter bufferedWriter = new java.io.BufferedWriter(new java.io.FileWriter(pieceFile));
                        System.Exception writeException = null;
                        try
                        {
                            bufferedWriter.write(pieceText.toString());
                        }
                        catch (System.Exception writeError)
                        {
                            writeException = writeError;
                            throw;
                        }
                        finally
                        {
                            // The writer is closed here, before sdhash starts, so the piece text
                            // is on disk when the tool reads it.
                            closeResource(bufferedWriter, writeException);
                        }

                        // Error output is merged into the same stream, so any messages sdhash
                        // prints also become part of the digest.
                        java.io.InputStream inputStream = new java.lang.ProcessBuilder(new string[] { "sdhash", pieceFile.getCanonicalPath() }).redirectErrorStream(true).start().getInputStream();
                        System.Exception streamException = null;
                        try
                        {
                            java.io.BufferedReader bufferedReader = new java.io.BufferedReader(new java.io.InputStreamReader(inputStream, "UTF-8"));
                            System.Exception readException = null;
                            try
                            {
                                java.lang.StringBuilder digest = new java.lang.StringBuilder();
                                string line;
                                // Reading continues until the process closes its output, so the
                                // digest holds the whole run's output.
                                while ((line = bufferedReader.readLine()) != null)
                                {
                                    digest.append(line).append("\n");
                                }
                                java.util.List pieceTokens = (java.util.List) entry.getValue();
                                // The span runs from the first token's start_byte to the last
                                // token's end_byte within this piece.
                                fingerprints.add(new Fingerprint(fileName, digest.toString(), pieceTokens, ((Token) pieceTokens.get(0)).start_byte(), ((Token) pieceTokens.get(pieceTokens.size() - 1)).end_byte()));
                                // The temporary file is removed once its digest has been recorded.
                                pieceFile.delete();
                            }
                            catch (System.Exception readError)
                            {
                                readException = readError;
                                throw;
                            }
                            finally
                            {
                                closeResource(bufferedReader, readException);
                            }
                        }
                        catch (System.Exception streamError)
                        {
                            streamException = streamError;
                            throw;
                        }
                        finally
                        {
                            closeResource(inputStream, streamException);
                        }
                    }
                    catch (java.io.IOException ex)
                    {
                        Global.debug("IOError", "error");
                        ex.printStackTrace();
                    }
                }
            }
            return fingerprints;
        }

        /// <summary>
        /// Closes a resource without hiding an earlier error. With no primary exception, a close
        /// failure propagates; with one, the close failure is attached as suppressed and the
        /// primary exception is the one rethrown.
        /// </summary>
        private static void closeResource(java.io.Closeable resource, System.Exception primaryException)
        {
            if (resource == null)
            {
                return;
            }
            if (primaryException == null)
            {
                resource.close();
                return;
            }
            try
            {
                resource.close();
            }
            catch (System.Exception closeException)
            {
                java.lang.Throwable.instancehelper_addSuppressed(primaryException, closeException);
            }
        }

        public virtual void printSdHashOutput()
        {
        }

        static SdhashFingerprinter()
        {
            // The logger is created once per class, named after SdhashFingerprinter.
            logger = org.slf4j.LoggerFactory.getLogger(ikvm.@internal.ClassLiteral<SdhashFingerprinter>.Value);
        }
    }
}
