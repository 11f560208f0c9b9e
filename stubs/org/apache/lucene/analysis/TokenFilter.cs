// Stand-in for the old Java Lucene org.apache.lucene.analysis.TokenFilter (only so the first commit's
// ASCIIFoldingFilter fragment compiles; the program's Lucene work uses Lucene.Net.Analysis).
namespace org.apache.lucene.analysis
{
    public abstract class TokenFilter { }
}
