/*
 * Removes markup from tokens by cutting each token's text at '>' characters and keeping only the
 * text before a tag in each piece. Script state carries across all tokens of one call. Text
 * between script tags is dropped unless keepScript is set, in which case it is kept whole, tag
 * text included. Each kept piece becomes a new token carrying the byte offsets of the token it
 * came from.
 */
using System;
using System.Threading;

using edu.quaromex.lorsatix.utility;
using java.util;
using java.util.logging;


namespace edu.quaromex.lorsatix.tokenizers
{
    [Serializable()]
    public class StripMarkupTokenizer : Tokenizer
    {
        private const long serialVersionUID = -1366304768764987607L;
        
        
        /// <summary>
        /// Whether text inside script tags is kept.
        /// </summary>
        private bool keepScript = false;
        
        
        private static Logger logger;
        
        
        /// <summary>
        /// Parsed with java.lang.Boolean.valueOf, so only "true" in any case turns it on. Null or
        /// any other text leaves it off.
        /// </summary>
        public StripMarkupTokenizer(string keepScript)
	{
            this.keepScript = false;
            this.keepScript = java.lang.Boolean.valueOf(keepScript).booleanValue();
        }
        
        
        public override List tokenize(List tokens)
        {
            // A new synchronized list whose lock is held while it is filled and returned.
            List tok = Collections.synchronizedList(new Vector());
            Monitor.Enter(tok);
            try
            {
                int inJavaScript = 0;
                Iterator tokens_it = tokens.iterator();
                for (
                ; tokens_it.hasNext(); )
                {
                    Token tok_str = ((Token)(tokens_it.next()));
                    // Splitting on '>' leaves each piece as text followed by at most one tag
                    // start. For example, "a<b>c</b>" gives "a<b" and "c</b", which yield "a" and
                    // "c". Java's split drops trailing empty pieces.
                    string[] elements = java.lang.String.instancehelper_split(tok_str.name(), ">");
                    int elements_length = elements.Length;
                    int i = 0;
                    for (
                    ; (i < elements_length); 
                    i = (i + 1))
                    {
                        string element = elements[i];
                        // Two '<' in one piece mean a tag was opened without being closed. This is
                        // only logged, and the piece is still handled.
                        if ((element.IndexOf('<') != element.LastIndexOf('<')))
                        {
                            logger.log(Level.SEVERE, "Unbalanced brackets error", element);
                        }
                        if ((inJavaScript == 0))
                        {
                            // A '<' at index 0 means the piece is a bare tag, and neither branch
                            // keeps it.
                            if (element.IndexOf('<') > 0)
                            {
                                tok.add(new Token(element.Substring(0, element.IndexOf('<')), tok_str.start_byte(), tok_str.end_byte()));
                            }
                            else if ((element.IndexOf('<') < 0))
                            {
                                tok.add(new Token(element, tok_str.start_byte(), tok_str.end_byte()));
                            }
                        }
                        else if ((inJavaScript != 0) && keepScript)
                        {
                            tok.add(new Token(element, tok_str.start_byte(), tok_str.end_byte()));
                        }
                        // An element ending in a script tag switches the script state after its
                        // text is handled, so the text before an opening tag is kept and the
                        // script before the closing tag is not. An opening and a closing script
                        // tag act as a pair.
                        if (element.Contains("<script") || element.Contains("</script"))
                        {
                            inJavaScript = ((inJavaScript != 0) ? 0 : 1);
                        }
                    }
                }
                return tok;
            }
            finally
            {
                Monitor.Exit(tok);
            }
        }
        
        static StripMarkupTokenizer()
        {
            // The logger is named after the Tokenizer class rather than this one.
            logger = Logger.getLogger(((java.lang.Class)typeof(Tokenizer)).getName());
        }
    }
}
