/*
 * Turns tokenized source into bit-vector fingerprints against the inherited dictionary. Both
 * computeFingerprint variants tokenize their input into a map from mangler name to token list. For
 * every non-empty list they set one bit per token the dictionary knows, at that token's dictionary
 * position. Each such list yields one Fingerprint carrying the packed bits, the token list, the
 * dictionary and the byte span from its first token's start to its last token's end. Empty lists
 * yield nothing, so the result can hold fewer fingerprints than there are manglers.
 */
using System;

using java.io;
using java.util;
using org.slf4j;
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.fingerprinter
{
    public class BitVectorFingerprinter : Fingerprinter
    {
        private static Logger logger = LoggerFactory.getLogger(typeof(BitVectorFingerprinter));

        /**
         *  @param filename The file to tokenize and fingerprint
         *  @return Returns a list of fingerprints, one for each mangled token list, for a file
         */
        public override List computeFingerprint(String filename)
        {
            List fplist = new ArrayList();

            // The file variant tokenizes with the tokenizers the dictionary itself supplies,
            // whereas the string variant uses whatever list the caller passes.
            TokenizerList tokenizerList = dictionary.getTokenizers();

                logger.info("[Begin BVPF tokenization]");
                Iterator entries = tokenizerList.tokenizeFile(filename).entrySet().iterator();
                while (entries.hasNext())
                {
                    Map.Entry tokenListPairByMangleName = (Map.Entry)entries.next();
                    logger.info("[Current Mangler] " + (String)tokenListPairByMangleName.getKey() + " [TokenList size] " + ((List)tokenListPairByMangleName.getValue()).size());
                    // Empty lists are skipped, which besides producing no fingerprint also guards
                    // the get(0) call below.
                    if (((List)tokenListPairByMangleName.getValue()).size() > 0)
                    {
                        // Each token list gets a bit set of its own, sized to the dictionary.
                        AntlrBitSet bitVector = new AntlrBitSet(dictionary.size());
                        //Creating an ordered copy of the original list for the same mangled token list as before
                        ArrayList tokenList = new ArrayList();
                        tokenList.addAll((Collection)tokenListPairByMangleName.getValue());
                        // Create a vector for the mangled code
                        Iterator tokens = tokenList.iterator();
                        while (tokens.hasNext())
                        {
                            Token token = (Token)tokens.next();
                            // A position below zero means the dictionary lacks the token, and such
                            // tokens set no bit.
                            int loc = dictionary.getPosition(token);
                            if (loc > -1)
                            {
                                // A token repeated in the list sets the same bit again, so the
                                // vector records presence, not counts: three copies of one token
                                // leave a single bit set.
                                bitVector.add(loc);
                            }
                        }

                        logger.info("[BitVectorSize] {} ", java.lang.Integer.valueOf(bitVector.size()));
                        List trs = (List)tokenListPairByMangleName.getValue();
                        // The span covers the first to last token of the mangled list, so tokens
                        // at bytes 10-14 and 40-52 give a span from 10 to 52.
                        fplist.add(new Fingerprint(filename, bitVector.toBytes(), trs, dictionary, ((Token)trs.get(0)).start_byte(), ((Token)trs.get(trs.size() - 1)).end_byte()));
                    }
                }
         
        logger.info("[BitVectorList size] {}", java.lang.Integer.valueOf(fplist.size()));

        return fplist;
    }

        /// <summary>
        /// Applies the same bit-vector scheme to an in-memory string tokenized by the caller's
        /// tokenizer list, while the positions still come from this fingerprinter's dictionary.
        /// </summary>
        public override List computeFingerprint(TokenizerList tokenizer, String str)
        {
            List fplist = new ArrayList();

                logger.info("[Begin BVPF tokenization]");
                Iterator entries = tokenizer.tokenizeString(str).entrySet().iterator();
                while (entries.hasNext())
                {
                    Map.Entry tokenListPairByMangleName = (Map.Entry)entries.next();
                    logger.info("[Current Mangler] {} [TokenList size] {} ", tokenListPairByMangleName.getKey(), java.lang.Integer.valueOf(((List)tokenListPairByMangleName.getValue()).size()));
                    if (((List)tokenListPairByMangleName.getValue()).size() > 0)
                    {
                        // Each token list gets a bit set of its own. It is sized by the string's
                        // length, not by the dictionary, while the bit positions come from the
                        // dictionary.
                        AntlrBitSet bitVector = new AntlrBitSet(str.Length);
                        Iterator tokens = ((List)tokenListPairByMangleName.getValue()).iterator();
                        while (tokens.hasNext())
                        {
                            Token token = (Token)tokens.next();
                            int loc = dictionary.getPosition(token);
                            if (loc > -1)
                            {
                                bitVector.add(loc);
                            }
                        }

                        logger.info("[BitVectorSize] {}", java.lang.Integer.valueOf(bitVector.size()));
                        List trs = (List)tokenListPairByMangleName.getValue();
                        // The string itself takes the place of the file name as the Fingerprint's
                        // first argument.
                        fplist.add(new Fingerprint(str, bitVector.toBytes(), trs, dictionary, ((Token)trs.get(0)).start_byte(), ((Token)trs.get(trs.size() - 1)).end_byte()));

                    }
                }
            
            logger.info("[BitVectorList size] {} ", java.lang.Integer.valueOf(fplist.size()));
            return fplist;
    }

        /// <summary>
        /// Returns a fixed name, independent of the dictionary or any other state.
        /// </summary>
        public override String toString()
        {
            return "BitVectorFingerprinter";
        }

        public BitVectorFingerprinter() : base()
        { 
        }

        /// <summary>
        /// Passes the name straight to the base constructor, and this class adds no state of its
        /// own.
        /// </summary>
        public BitVectorFingerprinter(String dictionaryFilename)
        : base(dictionaryFilename)
        { }

        public BitVectorFingerprinter(String fingerprintFilename, String dictionaryFilename)
            : base(fingerprintFilename, dictionaryFilename)
        { }

    }
}
