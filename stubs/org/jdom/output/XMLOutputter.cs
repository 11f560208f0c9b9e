// Stand-in for org.jdom.output.XMLOutputter (JDOM 1.x): writes a Document through System.Xml in the
// given Format, declaration first, text trimmed, to a java.io.OutputStream.
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace org.jdom.output
{
    public class XMLOutputter
    {
        private readonly Format format;

        public XMLOutputter(Format format) { this.format = format; }

        public virtual void output(Document doc, java.io.OutputStream @out)
        {
            var root = new XElement(doc.getRootElement().x);
            foreach (var t in root.DescendantNodes().OfType<XText>().ToList())
            {
                string v = t.Value.Trim(' ', '\t', '\r', '\n');
                if (v.Length == 0) t.Remove(); else t.Value = v;
            }
            var text = new System.IO.StringWriter();
            // Lines end in \n here, while JDOM's Format defaults to \r\n.
            var settings = new XmlWriterSettings { Indent = true, IndentChars = format.indent, NewLineChars = "\n", OmitXmlDeclaration = true };
            using (var w = XmlWriter.Create(text, settings)) root.WriteTo(w);
            string xml = "<?xml version=\"1.0\" encoding=\"" + format.encoding + "\"?>\n" + text + "\n";
            byte[] bytes = System.Text.Encoding.GetEncoding(format.encoding).GetBytes(xml);
            @out.write(bytes, 0, bytes.Length);
            @out.flush();
        }
    }
}
