// Stand-in for org.apache.commons.configuration (DefaultConfigurationBuilder, XMLConfiguration,
// ConfigurationException) as far as Config uses it: the builder loads its XML file.
using System.Xml;
using System.Xml.Linq;

namespace org.apache.commons.configuration
{
    public class ConfigurationException : java.lang.Exception
    {
        public ConfigurationException(string message) : base(message) { }
    }

    public class XMLConfiguration
    {
        internal readonly XDocument document;

        internal XMLConfiguration(XDocument document) { this.document = document; }

        /// <summary>The text of the first element named key, or null.</summary>
        public virtual string getString(string key)
        {
            foreach (XElement e in document.Descendants(key)) return e.Value;
            return null;
        }
    }

    public class DefaultConfigurationBuilder
    {
        private java.io.File file;

        public virtual void setFile(java.io.File file) { this.file = file; }

        public virtual XMLConfiguration getConfiguration(bool load)
        {
            if (!load) return new XMLConfiguration(new XDocument());
            try { return new XMLConfiguration(XDocument.Load(file.getPath())); }
            catch (System.Exception e) when (e is XmlException || e is System.IO.IOException || e is System.UnauthorizedAccessException)
            {
                throw new ConfigurationException("Cannot load a configuration from " + file.getPath() + ": " + e.Message);
            }
        }
    }
}
