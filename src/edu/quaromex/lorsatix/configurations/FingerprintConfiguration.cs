/*
 * Holds metadata settings for a fingerprint, with defaults set in the constructor after the base
 * class loads the XML file. setConfigurations then fills the name from the "fingerprinter" key.
 */
namespace edu.quaromex.lorsatix.configurations
{
    using java.util;

    public class FingerprintConfiguration : Config
    {
        public string fingerprintName;
        public string GUID;
        public string systemID;
        public string creatingProgram;
        public string creator;
        public string targetFile;
        public int version;
        public string diskImage;
        public string volume;
        public string byteRun;
        public List unknownTokens;
        public bool showDigest;
        public bool showDataSource;
        public bool showDictionary;
        public bool showBloomFilter;
        public string manglerName;

        public FingerprintConfiguration(string fileName) : base(fileName)
        {
            this.creator = "";
            this.version = 1;
            // This default stays in place until setConfigurations runs.
            this.fingerprintName = "jdoe";
        }

        /// <summary>
        /// Only fingerprintName is read from the file here, and every other field keeps its
        /// constructor default or its type default. A failed load in the base class leaves config
        /// null.
        /// </summary>
        public virtual void setConfigurations()
        {
            java.lang.System.@out.println(this.config.getString("fingerprinter"));
            this.fingerprintName = this.config.getString("fingerprinter");
        }
    }
}
