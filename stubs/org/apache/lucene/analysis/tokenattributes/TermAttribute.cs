// Stand-in for the old Java Lucene org.apache.lucene.analysis.tokenattributes.TermAttribute interface
// (only so the first commit's ASCIIFoldingFilter fragment compiles).
namespace org.apache.lucene.analysis.tokenattributes
{
    public interface TermAttribute { }
}
