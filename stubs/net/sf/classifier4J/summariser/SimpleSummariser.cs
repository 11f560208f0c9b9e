// Stand-in for net.sf.classifier4J.summariser.SimpleSummariser: an own small summariser that keeps the
// sentences richest in the text's most frequent words, in their original order.
using System.Linq;
using System.Text.RegularExpressions;

namespace net.sf.classifier4J.summariser
{
    public class SimpleSummariser
    {
        private static readonly System.Collections.Generic.HashSet<string> Stop = new System.Collections.Generic.HashSet<string>(
            "a an and are as at be by for from has have he in is it its of on or that the this to was were will with".Split(' '));

        public virtual string summarise(string input, int numSentences)
        {
            if (string.IsNullOrWhiteSpace(input) || numSentences <= 0) return "";
            string[] sentences = Regex.Split(input.Trim(), @"(?<=[.!?])\s+").Where(s => s.Length > 0).ToArray();
            string[][] words = sentences.Select(s => Regex.Matches(s.ToLowerInvariant(), @"\w+").Select(m => m.Value)
                .Where(w => !Stop.Contains(w)).ToArray()).ToArray();
            var freq = words.SelectMany(w => w).GroupBy(w => w).ToDictionary(g => g.Key, g => g.Count());
            var keep = Enumerable.Range(0, sentences.Length).OrderByDescending(i => words[i].Sum(w => freq[w]))
                .ThenBy(i => i).Take(numSentences).OrderBy(i => i);
            return string.Join(" ", keep.Select(i => sentences[i]));
        }
    }
}
