/*
 * Cuts a token list into named sublists stored in the inherited tokenVectorMap, then runs a chain
 * of tokenizers over each sublist. The constructor reads a configuration string such as "fixed 4"
 * and picks one cutting method by the text of its first word. That method fills the map, so the
 * map is complete once construction ends. tokenizeEachEntry must come after that: it feeds each
 * stored sublist through the given tokenizers in order and writes the results back under the same
 * keys.
 */
using IKVM.Runtime;

using System;

using java.util;


namespace edu.quaromex.lorsatix.tokenizers
{
    [Serializable()]
    public class Splitter : Tokenizer
    {
        private const long serialVersionUID = 6472644228611047470L;
        
        
        /// <summary>
        /// The caller's list wrapped by Collections.synchronizedList. Every chunk and window the
        /// methods store is a subList view over it, so they share its elements.
        /// </summary>
        private List tokenList;
        
        
        /// <summary>
        /// Chunk size comes from the fraction or divisor, plus 1, then truncated. Example with 10
        /// tokens: ratio=0.25 gives 3 (chunks 3,3,3,1); ratio=3 gives 4 (chunks 4,4,2). Keys look like
        /// "proportion-3.0_1".
        /// </summary>
        private void proportion(double ratio)
        {
            int listSize;
            if (ratio < 1F)
            {
                listSize = ByteCodeHelper.d2i((tokenList.size() * ratio) + 1F);
            }
            else
            {
                listSize = ByteCodeHelper.d2i((tokenList.size() / ratio) + 1F);
            }
            
            // Steps through the list by listSize from 0, and the chunk number i / listSize + 1
            // starts at 1. An empty list gives listSize 1 and stores nothing.
            for (
            int i = 0;
            i < tokenList.size();
            i = (i + listSize))
            {
                int toIndex;
                if ((i + listSize) > tokenList.size())
                {
                    toIndex = tokenList.size();
                }
                else
                {
                    toIndex = (i + listSize);
                }
                tokenVectorMap.put(((new java.lang.StringBuilder()).append("proportion-").append(ratio).append("_").append(((i / listSize) + 1)).toString()), tokenList.subList(i, toIndex));
            }
        }
        
        
        /// <summary>
        /// Cuts the list into consecutive chunks of size tokens, with the last one shorter. With 10
        /// tokens and size 4 the keys are fixed-4_1 (tokens 0-3), fixed-4_2 (4-7) and fixed-4_3
        /// (8-9).
        /// </summary>
        private void @fixed(int size)
        {
            int listSize = size;
            // A size at or beyond the list length becomes the length, so one chunk holds the whole
            // list. Its key carries the clamped size: size 15 on a 10-token list gives fixed-10_1.
            if (listSize >= tokenList.size())
            {
                listSize = tokenList.size();
            }
            for (
            int i = 0;
            i < tokenList.size();
            i = (i + listSize))
            {
                int toIndex;
                if ((i + listSize) > tokenList.size())
                {
                    toIndex = tokenList.size();
                }
                else
                {
                    toIndex = (i + listSize);
                }
                tokenVectorMap.put(((new java.lang.StringBuilder()).append("fixed-")
                                .append(listSize).append("_").append(((i / listSize) + 1)).toString()), tokenList.subList(i, toIndex));
            }
        }
        
        
        /// <summary>
        /// Works like w_shingle but stores a window only when its string form has not been seen
        /// before, so repeated windows appear once. shingleCount rises only when a window is
        /// stored, which keeps the key numbers consecutive.
        /// </summary>
        private void w_shingleUnique(int width)
        {
            int w = width;
            // A width of at least the list length is cut to length minus one. With 5 tokens and
            // width 5, each window spans 4 tokens and two windows are formed.
            if ((w >= tokenList.size()))
            {
                w = (tokenList.size() - 1);
            }
            LinkedHashSet shingleSet = new LinkedHashSet();
            int shingleCount = 1;
            for (
            int i = 0;
            i <= (tokenList.size() - w);
            i = (i + 1))
            {
                int toIndex;
                if (((i + w) > tokenList.size()))
                {
                    toIndex = tokenList.size();
                }
                else
                {
                    toIndex = (i + w);
                }
                List shingle = tokenList.subList(i, toIndex);
                // LinkedHashSet.add returns false for a string already present, which is what
                // skips a duplicate window.
                if (shingleSet.add(shingle.ToString()))
                {
                    tokenVectorMap.put(((new java.lang.StringBuilder()).append("w_shingle-unique-")
                                    .append(w).append("_").append(shingleCount).toString()), shingle);
                    shingleCount = (shingleCount + 1);
                }
            }
        }
        
        
        /// <summary>
        /// Every window of width tokens, one per start position: size-width+1 entries, numbered from 1.
        /// </summary>
        private void w_shingle(int width)
        {
            // Unlike w_shingleUnique, the width is not clamped: a width above the list length
            // never enters the loop and stores nothing. With 5 tokens and width 3 the keys are
            // w_shingle-3_1 to w_shingle-3_3.
            int shingleCount = 1;
            for (
            int i = 0;
            i <= (tokenList.size() - width);
            i = (i + 1))
            {
                int toIndex;
                if (((i + width) > tokenList.size()))
                {
                    toIndex = tokenList.size();
                }
                else
                {
                    toIndex = (i + width);
                }
                tokenVectorMap.put(((new java.lang.StringBuilder()).append("w_shingle-")
                                .append(width).append("_").append(shingleCount).toString()), tokenList.subList(i, toIndex));
                shingleCount = (shingleCount + 1);
            }
        }
        
        
        /// <summary>
        /// Builds all the map entries from the splitter string. A null or "null" splitter, in any
        /// case, stores the whole wrapped list under the single key "null".
        /// </summary>
        public Splitter(string splitter, List list)
	{
            tokenList = Collections.synchronizedList(list);
            if (((splitter == null) 
                        || splitter.Equals("null", StringComparison.OrdinalIgnoreCase)))
            {
                tokenVectorMap.put("null", tokenList);
            }
            else
            {
                // Splits on single whitespace characters. The first word names the method and the
                // second is its number, so the string needs both.
                string[] tokens = java.lang.String.instancehelper_split(splitter, "\\s");
                string splitterType = tokens[0];
                // The number is parsed as a double and then truncated for every method except
                // proportions, so "fixed 4.7" cuts chunks of 4.
                double splitterParam = java.lang.Double.valueOf(tokens[1]).doubleValue();
                // Matching is by substring and in this order. "w-shingle-unique" is tested before
                // "w-shingle" because it also contains "w-shingle".
                if (splitterType.Contains("proportions"))
                {
                    proportion(splitterParam);
                }
                else
                {
                    if (splitterType.Contains("fixed"))
                    {
                        @fixed(ByteCodeHelper.d2i(splitterParam));
                    }
                    else
                    {
                        if (splitterType.Contains("w-shingle-unique"))
                        {
                            w_shingleUnique(ByteCodeHelper.d2i(splitterParam));
                        }
                        else
                        {
                            if (splitterType.Contains("w-shingle"))
                            {
                                w_shingle(ByteCodeHelper.d2i(splitterParam));
                            }
                            else
                            {
                                // An unrecognised method goes to the shared exception handler with
                                // the list of accepted names, and no entries are added.
                                edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new java.lang.Exception(java.lang.String.format("%s%n%s%n%s%n%s%n%s%n%s%n", new object[] { (new java.lang.StringBuilder()).append("Splitter: Unknown splitter (").append(splitter).append(") provided.")
                                                            .toString(), "Please provide one of the following splitters in the XML configuration file:", " - proportions", " - fixed", " - w-shingle", " - w-shingle-unique" })));
                            }
                        }
                    }
                }
            }
        }
        
        
        /// <summary>
        /// Each entry's list passes through every tokenizer in list order, each one receiving the
        /// previous one's output. The result replaces the entry's value and the same map object is
        /// returned, so a second call runs the chain over lists that were already processed.
        /// </summary>
        public virtual Map tokenizeEachEntry(List tokenizers)
        {
            Iterator tokenVectorSet_it = tokenVectorMap.entrySet().iterator();
            for (
            ; tokenVectorSet_it.hasNext(); )
            {
                Map.Entry tokenVector = ((Map.Entry)(tokenVectorSet_it.next()));
                List tokenVectorValue = ((List)(tokenVector.getValue()));
                Iterator tokenizers_it = tokenizers.iterator();
                for (
                ; tokenizers_it.hasNext(); )
                {
                    Tokenizer t = ((Tokenizer)(tokenizers_it.next()));
                    tokenVectorValue = t.tokenize(tokenVectorValue);
                }
                tokenVectorMap.put(tokenVector.getKey(), tokenVectorValue);
            }
            return tokenVectorMap;
        }
    }
}
