// Stand-in for org.jdom.output.Format (JDOM 1.x): the pretty format (two-space indent, trimmed text).
namespace org.jdom.output
{
    public class Format
    {
        internal string encoding = "UTF-8", indent = "  ";

        public static Format getPrettyFormat() => new Format();

        public virtual Format setEncoding(string encoding)
        {
            this.encoding = encoding;
            return this;
        }
    }
}
