// Stand-in for org.jdom.input.SAXBuilder (JDOM 1.x): parses an XML file with System.Xml.Linq.
// External entities and DTDs are fetched only while none of the features turning them off is set false.
using System.Xml;
using System.Xml.Linq;

namespace org.jdom.input
{
    public class SAXBuilder
    {
        private bool external = true;

        public virtual void setFeature(string name, bool value)
        {
            if (!value && (name.EndsWith("external-general-entities") || name.EndsWith("external-parameter-entities") || name.EndsWith("load-external-dtd")))
                external = false;
        }

        public virtual Document build(java.io.File file)
        {
            string path = file.getPath();
            if (!System.IO.File.Exists(path)) throw new java.io.FileNotFoundException(path + " (No such file or directory)");
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = external ? new XmlUrlResolver() : null };
            try
            {
                using var reader = XmlReader.Create(System.IO.Path.GetFullPath(path), settings);
                var root = XDocument.Load(reader).Root;
                root.Remove();
                return new Document(Element.of(root));
            }
            catch (XmlException e) { throw new JDOMException("Error on line " + e.LineNumber + " of document " + path + ": " + e.Message); }
            catch (System.IO.IOException e) { throw new java.io.IOException(e.Message); }
        }
    }
}
