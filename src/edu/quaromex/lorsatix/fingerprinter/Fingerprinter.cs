/*
 * Reads, builds and writes XML fingerprint records that pair Base64-encoded digests and per-digest
 * Bloom filters with metadata about the data source and the dictionary of tokens used. An instance
 * is either created fresh, with a random GUID and the local host name as its system ID, or rebuilt
 * from an existing fingerprint XML file, which also loads or recreates the dictionary it names.
 * The dictionary's tokenizer list is shared state: the mangler and splitter setters change it in
 * place, so they need a dictionary to be set first. computeFingerprint is the virtual hook whose
 * results computeFingerprintXML re-encodes and generateXML serialises, and the show flags chosen
 * by setOutput, setVerbose, setTerse or outputFields decide which optional sections generateXML
 * writes.
 */
using edu.quaromex.lorsatix.bloomfilter;
using edu.quaromex.lorsatix.tokenizers;
using edu.quaromex.lorsatix.utility;
using IKVM.Attributes;
using ikvm.@internal;
using java.io;
using java.lang;
using java.math;
using java.net;
using java.util;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using org.slf4j;
using Base64 = org.apache.xerces.impl.dv.util.Base64;
using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;

namespace edu.quaromex.lorsatix.fingerprinter {
    /// <summary>
    /// Holds the fingerprint metadata and output flags shared by the constructors, the setters and
    /// generateXML; the base computeFingerprint only yields a placeholder result.
    /// </summary>
    public class Fingerprinter : Object {
        protected internal Dictionary dictionary;

        [Signature("Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;")]
        protected internal List base64Fingerprints;
        protected internal string fingerprintName;

        protected internal string GUID;

        protected internal string systemID;

        protected internal string creatingProgram;

        protected internal string creator;

        protected internal string targetFile;

        /// <summary>
        /// Starts at 1; loading a file sets it to the stored version plus one, so saving again
        /// writes a higher number.
        /// </summary>
        protected internal int version;

        protected internal string diskImage;

        protected internal string volume;

        protected internal string byteRun;

        [Signature("Ljava/util/List<Ljava/lang/String;>;")]
        protected internal List unknownTokens;

        /// <summary>
        /// The show flags decide which optional sections generateXML writes; showBloomFilter is set
        /// only when a file is loaded.
        /// </summary>
        protected internal bool showDigest;
        protected internal bool showDataSource;
        protected internal bool showDictionary;
        protected internal bool showBloomFilter;
        protected internal string manglerName;

        /// <summary>
        /// Overwritten for each fingerprint that generateXML processes, so after a call it holds
        /// the filter of the last fingerprint in the list.
        /// </summary>
        protected internal LongFastBloomFilter bloomFilter;
        /// <summary>
        /// Only set when a loaded file's Bloom filter text can be deserialized; it stays null
        /// otherwise.
        /// </summary>
        protected internal LongFastBloomFilter base64BloomFilter;
        protected internal string bloomFilterSize;
        protected internal bool manglerOn;
        protected internal string fileName;

        private static Logger logger = LoggerFactory.getLogger(ClassLiteral<Fingerprinter>.Value);

        /// <summary>
        /// Leaves dictionary null, so setDictionary must run before the mangler or splitter setters
        /// or generateXML are used.
        /// </summary>
        public Fingerprinter() {
            base64Fingerprints = new Vector();
            creator = "";
            version = 1;
            manglerOn = true;
            // Takes the runtime class's full name, so a subclass reports its own name here and
            // through getFingerprintName.
            fingerprintName = Object.instancehelper_getClass(this).getName();
            // A random non-negative integer below 2^128, written in decimal, which serves as the
            // GUID.
            GUID = new BigInteger(128, new Random()).toString();
            creatingProgram = generateCreatingProgram();
            manglerName = null;
            try {
                // If host lookup fails, the error is handed off and systemID stays null.
                systemID = InetAddress.getLocalHost().getCanonicalHostName();
            }
            catch (UnknownHostException ex) {
                ExceptionHandler.handleException(ex);
            }

            // Called last so that every new instance starts with the digest section off and the
            // dictionary and data-source sections on.
            setVerbose();
        }

        public Fingerprinter(Dictionary dict) {
            base64Fingerprints = new Vector();
            creator = "";
            version = 1;
            manglerOn = true;
            // The given dictionary is shared by reference, so later mangler or splitter changes
            // made here also reach every other holder of that dictionary.
            dictionary = dict;
            fingerprintName = Object.instancehelper_getClass(this).getName();
            GUID = new BigInteger(128, new Random()).toString();
            creatingProgram = generateCreatingProgram();
            manglerName = null;
            try {
                systemID = InetAddress.getLocalHost().getCanonicalHostName();
            }
            catch (UnknownHostException ex) {
                logger.error("UnknownHostException \n {}", Throwable.instancehelper_getMessage(ex));
                Throwable.instancehelper_printStackTrace(ex);
            }

            setVerbose();
        }

        public Fingerprinter(string dictionaryFilename) {
            base64Fingerprints = new Vector();
            creator = "";
            version = 1;
            manglerOn = true;
            // Loads the dictionary from the named file; manglerName is not assigned here and keeps
            // its default of null.
            dictionary = new Dictionary(dictionaryFilename);
            fingerprintName = Object.instancehelper_getClass(this).getName();
            GUID = new BigInteger(128, new Random()).toString();
            creatingProgram = generateCreatingProgram();
            try {
                systemID = InetAddress.getLocalHost().getCanonicalHostName();
            }
            catch (UnknownHostException ex) {
                logger.error("UnknownHostException \n {}", Throwable.instancehelper_getMessage(ex));
                Throwable.instancehelper_printStackTrace(ex);
            }

            setVerbose();
        }

        /// <summary>
        /// Rebuilds the state recorded in an existing fingerprint file; a non-null
        /// dictionaryFilename replaces the dictionary that the file names. Any failure along the
        /// way only prints a stack trace, so fields after the failing step keep their default
        /// values.
        /// </summary>
        public Fingerprinter(string fingerprintFilename, string dictionaryFilename) {
            base64Fingerprints = new Vector();
            creator = "";
            version = 1;
            manglerOn = true;
            // Declared outside the try block so the finally block can close it if writing the
            // embedded dictionary fails part way.
            FileOutputStream fileOutputStream = null;
            try {
                fileName = fingerprintFilename;
                var file = new File(fingerprintFilename);
                var saxBuilder = new SAXBuilder();
                // Both external-entity features are turned off so that parsing never resolves
                // external entity references found in the input file.
                saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                var document = saxBuilder.build(file);
                var rootElement = document.getRootElement();
                fingerprintName = rootElement.getAttributeValue("fingerprinter");
                GUID = rootElement.getAttributeValue("GUID");
                // Example: a stored version of "3" gives 4 here; a missing or non-numeric
                // attribute throws and ends loading at this step.
                version = 1 + Integer.parseInt(rootElement.getAttributeValue("version"));
                systemID = rootElement.getAttributeValue("systemID");
                creatingProgram = rootElement.getAttributeValue("creatingProgram");
                creator = rootElement.getAttributeValue("creator");
                var enumerator = rootElement.getChildren("base64Fingerprint").iterator();
                while (enumerator.hasNext()) {
                    var fingerprintElement = (Element) enumerator.next();
                    // Each element's text is kept as it stands in the file, still Base64, along
                    // with its start_byte and end_byte attributes parsed as ints.
                    base64Fingerprints.add(new Fingerprint(fingerprintFilename, fingerprintElement.getText(),
                        Integer.parseInt(fingerprintElement.getAttributeValue("start_byte")),
                        Integer.parseInt(fingerprintElement.getAttributeValue("end_byte"))));
                }

                Element child;
                // The presence of each optional section in the file turns the matching show flag
                // on, so saving again writes the same sections.
                showDataSource = !rootElement.getChildren("dataSource").isEmpty();
                if (showDataSource) {
                    child = rootElement.getChild("dataSource");
                    targetFile = child.getAttributeValue("filename");
                    volume = child.getAttributeValue("volume");
                    diskImage = child.getAttributeValue("diskImageID");
                    byteRun = child.getAttributeValue("byteRun");
                }

                showBloomFilter = !rootElement.getChildren("base64BloomFilter").isEmpty();
                if (showBloomFilter) {
                    child = rootElement.getChild("base64BloomFilter");
                    bloomFilterSize = child.getAttributeValue("size");
                    // The element text is Base64-decoded into a byte stream before
                    // LongFastBloomFilter's serializer reads it.
                    var stream = new ByteArrayInputStream(Base64.decode(child.getText()));
                    try {
                        base64BloomFilter = LongFastBloomFilter.serializer().deserialize(stream);
                    }
                    catch (RuntimeException) {
                        java.lang.System.@out.println(
                            "Bloomfilter was created from a different stream, and is unavailable at this current time");
                    }
                }

                showDigest = !rootElement.getChildren("digest").isEmpty();
                if (showDigest) {
                    child = rootElement.getChild("digest");
                    if (!child.getChildren("unknownTokens").isEmpty()) {
                        unknownTokens = new Vector();
                        var unknownTokenElements = child.getChild("unknownTokens").getChildren().iterator();
                        while (unknownTokenElements.hasNext()) {
                            var unknownToken = (Element) unknownTokenElements.next();
                            // Only the name attribute of each child is kept, in document order.
                            unknownTokens.add(unknownToken.getAttributeValue("name"));
                        }
                    }
                }

                // A dictionary element is required here; without one, child is null and the
                // exception ends loading.
                child = rootElement.getChild("dictionary");
                showDictionary = !child.getChildren().isEmpty();
                var dictionaryName = child.getAttributeValue("name");
                var dictionaryFile = new File(dictionaryName);
                // Chooses the dictionary source: an explicit filename always wins. Otherwise, if
                // the embedded element has children and no file of that name exists, the element
                // is written out to that name and loaded. In every other case the named file is
                // loaded as it is.
                if (dictionaryFilename != null) {
                    dictionary = new Dictionary(dictionaryFilename);
                    // generateCreatingProgram also resets this instance's own creatingProgram
                    // field to an empty string, so the value read from the root element does not
                    // survive this call.
                    dictionary.setCreatingProgram(generateCreatingProgram());
                }
                else if (showDictionary && !dictionaryFile.exists()) {
                    // The dictionary element is cloned because a JDOM element that is already
                    // attached to a parent cannot become another document's root.
                    var dictionaryDocument = new Document((Element) child.clone());
                    var prettyFormat = Format.getPrettyFormat();
                    prettyFormat.setEncoding("UTF-8");
                    var xmlOutputter = new XMLOutputter(prettyFormat);
                    fileOutputStream = new FileOutputStream(dictionaryName);
                    xmlOutputter.output(dictionaryDocument, fileOutputStream);
                    fileOutputStream.close();
                    dictionary = new Dictionary(dictionaryName);
                    // Tokenizers are rebuilt from the trimmed text of each tokenizer child, in
                    // document order, and replace those of the freshly loaded dictionary.
                    var tokenizerList = new TokenizerList();
                    var tokenizerElements = child.getChildren("tokenizer").iterator();
                    while (tokenizerElements.hasNext()) {
                        var tokenizerElement = (Element) tokenizerElements.next();
                        tokenizerList.addTokenizer(tokenizerElement.getTextTrim());
                    }

                    dictionary.setTokenizers(tokenizerList);
                    dictionary.setCreatingProgram(generateCreatingProgram());
                }
                else {
                    dictionary = new Dictionary(dictionaryName);
                    dictionary.setCreatingProgram(generateCreatingProgram());
                }
            }
            catch (System.Exception ex) {
                Throwable.instancehelper_printStackTrace(ex);
            }
            finally {
                // Closes the stream again whenever it was opened, which covers an exception thrown
                // between opening and the explicit close.
                if (fileOutputStream != null) {
                    try {
                        fileOutputStream.close();
                    }
                    catch (IOException ex2) {
                        logger.error("IOException {}", Throwable.instancehelper_getCause(ex2));
                        ExceptionHandler.handleException(new Exception(ex2));
                    }
                }
            }
        }

        /// <summary>
        /// Also resets fingerprintName to the runtime class name, undoing any name that was loaded
        /// from a file.
        /// </summary>
        public virtual void setDictionary(Dictionary dict) {
            dictionary = dict;
            fingerprintName = Object.instancehelper_getClass(this).getName();
        }

        public virtual void setDictionary(string filename) {
            dictionary = new Dictionary(filename);
            fingerprintName = Object.instancehelper_getClass(this).getName();
        }

        /// <summary>
        /// The null check applies to the argument, yet the mangler is switched on this instance's
        /// dictionary tokenizers, and the argument only supplies the token list. Any settings
        /// string containing "null" anywhere disables the mangler.
        /// </summary>
        public virtual void setMangler(string settings, Dictionary dictionary) {
            if (dictionary == null) {
                java.lang.System.err.println("Fingerprinter: Null dictionary passed to setMangler");
                logger.info("Null dictionary passed to setMangler");
                java.lang.System.err.println("Fingerprinter - setMangler - Null dictionary passed to setMangler");
            }
            else {
                if (settings.Contains("null")) {
                    this.dictionary.getTokenizers().disableMangler();
                    manglerName = null;
                }
                else {
                    this.dictionary.getTokenizers().enableMangler(settings, dictionary.getTokens());
                    // The settings string is remembered so that getMangler reports the active
                    // mangler.
                    manglerName = settings;
                }
            }
        }

        /// <summary>
        /// Delegates to the tokenizer list of the current dictionary, so a dictionary must already
        /// be set.
        /// </summary>
        public virtual void setManglerRNG(Random random) {
            dictionary.getTokenizers().setManglerRNG(random);
        }

        public virtual void setSplitter(string splitter) {
            dictionary.getTokenizers().setSplitter(splitter);
        }

        /// <summary>
        /// The base result is one Fingerprint with an empty byte array and a range of -1 to -1;
        /// computeFingerprintXML uses whatever this virtual call returns.
        /// </summary>
        public virtual List computeFingerprint(string filename) {
            return Collections.singletonList(new Fingerprint(filename, new byte[0], -1, -1));
        }

        public virtual List computeFingerprint(TokenizerList list, string str) {
            return Collections.singletonList(new Fingerprint(str, new byte[0], -1, -1));
        }

        /// <summary>
        /// Each digest's raw bytes are replaced by the bytes of their Base64 text while file name
        /// and byte range stay the same. An IOException is printed and the fingerprints gathered so
        /// far are returned.
        /// </summary>
        public virtual List computeFingerprintXML(string filename) {
            var vector = new Vector();
            try {
                var enumerator = computeFingerprint(filename).iterator();
                while (enumerator.hasNext()) {
                    var fingerprint = (Fingerprint) enumerator.next();
                    // getBytes without a charset argument uses the platform default encoding,
                    // which is enough for Base64 text because it is plain ASCII.
                    vector.add(new Fingerprint(fingerprint.getFileName(),
                        String.instancehelper_getBytes(Base64.encode(fingerprint.getFingerprint())),
                        fingerprint.getStartByte(), fingerprint.getEndByte()));
                }
            }
            catch (IOException ex) {
                Throwable.instancehelper_printStackTrace(ex);
            }

            return vector;
        }

        public virtual string getMangler() {
            return manglerName;
        }

        /// <summary>
        /// Runs "jps -m" and returns the first whitespace-separated word in its output that
        /// contains ".jar". It returns null when none is found or when running the command fails.
        /// The field reset is a side effect on this instance even when the result goes to a
        /// dictionary.
        /// </summary>
        public virtual string generateCreatingProgram() {
            creatingProgram = "";
            var runtime = Runtime.getRuntime();
            string[] commandLine = { "jps", "-m" };
            try {
                var process = runtime.exec(commandLine);
                var inputStreamReader = new InputStreamReader(process.getInputStream(), "UTF-8");
                var bufferedReader = new BufferedReader(inputStreamReader);
                string line;
                while ((line = bufferedReader.readLine()) != null) {
                    // The regex splits on single whitespace characters, so runs of spaces produce
                    // empty parts, which never match.
                    foreach (var part in String.instancehelper_split(line, "\\s")) {
                        if (part.Contains(".jar")) {
                            bufferedReader.close();
                            inputStreamReader.close();
                            return part;
                        }
                    }
                }

                bufferedReader.close();
                inputStreamReader.close();
                process.getInputStream().close();
                process.getOutputStream().flush();
                process.getOutputStream().close();
                process.getErrorStream().close();
            }
            catch (IOException ex) {
                ExceptionHandler.handleException(ex);
            }

            // A null result here makes generateXML leave out the creatingProgram attribute,
            // because that attribute is written only when non-empty.
            return null;
        }

        public virtual void setVerbose() {
            // Sets the digest flag off and turns the dictionary and data-source flags on.
            setOutput(false, true, true);
        }

        public virtual void setTerse() {
            setOutput(false, false, false);
        }

        public virtual void setOutput(bool showDigest, bool showDictionary, bool showDataSource) {
            this.showDigest = showDigest;
            this.showDictionary = showDictionary;
            this.showDataSource = showDataSource;
        }

        public virtual string getFileName() {
            return fileName;
        }

        public virtual string getGUID() {
            return GUID;
        }

        public virtual void setMangler(bool manglerOn) {
            this.manglerOn = manglerOn;
        }

        /// <summary>
        /// The filter is sized from the token count and Global.FALSEPOSPROB, and then fed the UTF-8
        /// bytes of each token name. A token whose name cannot be encoded is reported and skipped.
        /// </summary>
        public virtual LongFastBloomFilter addBloomFilter(List tokenList) {
            long size = tokenList.size();
            var longFastBloomFilter = LongFastBloomFilter.getFilter(size, Global.FALSEPOSPROB);
            var iterator = tokenList.iterator();
            while (iterator.hasNext()) {
                var token = (Token) iterator.next();
                try {
                    longFastBloomFilter.add(String.instancehelper_getBytes(token.name(), "UTF-8"));
                }
                catch (UnsupportedEncodingException ex) {
                    logger.error("Unsupported encoding {}", ex);
                    ExceptionHandler.handleException(new Exception("Unsupported Encoding"));
                }
            }

            return longFastBloomFilter;
        }

        public virtual string getFingerprintName() {
            // Strips the package part: "a.b.SomeFingerprinter" gives "SomeFingerprinter", and a
            // name with no dot gives -1 + 1 = 0, so it is returned whole.
            return fingerprintName.Substring(fingerprintName.LastIndexOf('.') + 1);
        }

        public virtual Document generateXML(List fingerprintList, string fileName) {
            return null;
        }

        /// <summary>
        /// Builds a fingerprint root element with metadata attributes, then the optional dataSource
        /// and digest sections, then one base64Fingerprint and one base64BloomFilter element per
        /// fingerprint, and finally the dictionary. It writes the XML to outputFile, or to standard
        /// output when that is null, and returns a text summary with one entry per fingerprint.
        /// </summary>
        public virtual string generateXML(List fingerprintPairList, string document, string outputFile) {
            var stringBuilder = new StringBuilder();
            // Remembers the document path in targetFile; the dataSource section writes its
            // absolute form.
            targetFile = document;
            var fingerprintElement = new Element("fingerprint");
            fingerprintElement.setAttribute("fingerprinter", Object.instancehelper_getClass(this).getSimpleName());
            fingerprintElement.setAttribute("GUID", GUID);
            fingerprintElement.setAttribute("version", String.valueOf(version));
            fingerprintElement.setAttribute("systemID", systemID);
            if (creator != null && creator.Length > 0)
                fingerprintElement.setAttribute("creator", creator);
            if (creatingProgram != null && creatingProgram.Length > 0)
                fingerprintElement.setAttribute("creatingProgram", creatingProgram);
            // Stamps the current time using Date's default string form.
            fingerprintElement.setAttribute("creation", String.valueOf(new Date()));
            if (showDataSource) {
                var dataSourceElement = new Element("dataSource");
                dataSourceElement.setAttribute("filename", new File(targetFile).getAbsolutePath());
                // The filepath and systemID attributes come from the dictionary, not from this
                // instance's own fields.
                dataSourceElement.setAttribute("filepath", dictionary.getSource());
                dataSourceElement.setAttribute("systemID", dictionary.getSystemID());
                if (volume != null)
                    dataSourceElement.setAttribute("volume", volume);
                if (diskImage != null)
                    dataSourceElement.setAttribute("diskImageID", diskImage);
                if (byteRun != null)
                    dataSourceElement.setAttribute("byteRun", byteRun);
                fingerprintElement.addContent(dataSourceElement);
            }

            if (showDigest) {
                var digestElement = new Element("digest");
                var fileSegmentElement = new Element("fileSegment");
                if (fileSegmentElement.getAttributes().size() > 0)
                    digestElement.addContent(fileSegmentElement);
                var compressionElement = new Element("compression");
                if (compressionElement.getAttributes().size() > 0)
                    digestElement.addContent(compressionElement);
                fingerprintElement.addContent(digestElement);
            }

            var iterator = fingerprintPairList.iterator();
            while (iterator.hasNext()) {
                var fingerprint = (Fingerprint) iterator.next();
                var base64Element = new Element("base64Fingerprint");
                base64Element.setAttribute("start_byte", String.valueOf(fingerprint.getStartByte()));
                base64Element.setAttribute("end_byte", String.valueOf(fingerprint.getEndByte()));
                // The digest bytes are Base64-encoded here, so a list produced by
                // computeFingerprintXML would end up encoded twice.
                base64Element.setText(Base64.encode(fingerprint.getFingerprint()));
                fingerprintElement.addContent(base64Element);
                bloomFilter = addBloomFilter(fingerprint.getTokenList());
                var byteArrayOutputStream = new ByteArrayOutputStream();
                var bloomFilterElement = new Element("base64BloomFilter");
                bloomFilterElement.setAttribute("size", String.valueOf(bloomFilter.getBitSetSize()));
                try {
                    // The serializer returns the stream it wrote to, and that stream's bytes
                    // become the element's Base64 text. A failure here drops only this Bloom
                    // filter element, and the loop carries on.
                    byteArrayOutputStream = LongFastBloomFilter.serializer().serialize(bloomFilter, byteArrayOutputStream);
                    bloomFilterElement.setText(Base64.encode(byteArrayOutputStream.toByteArray()));
                    fingerprintElement.addContent(bloomFilterElement);
                }
                catch (System.Exception ex) {
                    Throwable.instancehelper_printStackTrace(ex);
                }

                // Example: name "Foo", start 0 and end 100 give "Foo (Base64)0: ", a line break,
                // "100" and another line break.
                stringBuilder.append(String.format("%s (Base64)%s: %n%s%n", new object[] {
                    getFingerprintName(),
                    Integer.valueOf(fingerprint.getStartByte()),
                    Integer.valueOf(fingerprint.getEndByte())
                }));
            }

            try {
                // The dictionary file is parsed even when only a reference is written, so a
                // missing or malformed file sends control to the handlers below and no XML is
                // written.
                var dictionaryFile = new File(dictionary.getDictionaryFilename());
                var saxBuilder = new SAXBuilder();
                saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                var dictionaryDocument = saxBuilder.build(dictionaryFile);
                if (showDictionary) {
                    // With showDictionary on, a clone of the whole dictionary document is
                    // embedded, which is the form that the loading constructor can write back out
                    // to disk.
                    fingerprintElement.addContent((Element) dictionaryDocument.getRootElement().clone());
                }
                else {
                    // Otherwise only a reference is written: name and GUID always, and
                    // creatingProgram, creation and source only when they are non-empty.
                    var dictionaryElement = new Element("dictionary");
                    dictionaryElement.setAttribute("name", dictionary.getDictionaryFilename());
                    dictionaryElement.setAttribute("GUID", dictionary.getGUID());
                    if (dictionary.getCreatingProgram() != null && dictionary.getCreatingProgram().Length > 0)
                        dictionaryElement.setAttribute("creatingProgram", dictionary.getCreatingProgram());
                    if (dictionary.getCreation() != null && dictionary.getCreation().Length > 0)
                        dictionaryElement.setAttribute("creation", dictionary.getCreation());
                    if (dictionary.getSource() != null && dictionary.getSource().Length > 0)
                        dictionaryElement.setAttribute("source", dictionary.getSource());
                    fingerprintElement.addContent(dictionaryElement);
                }

                var outputDocument = new Document(fingerprintElement);
                var prettyFormat = Format.getPrettyFormat();
                prettyFormat.setEncoding("UTF-8");
                var xmlOutputter = new XMLOutputter(prettyFormat);
                // A null outputFile sends the XML to standard output and returns early, before the
                // message below that builds a File from the name.
                if (outputFile == null) {
                    xmlOutputter.output(outputDocument, java.lang.System.@out);
                    return stringBuilder.toString();
                }
                var fileOutputStream = new FileOutputStream(outputFile);
                try {
                    xmlOutputter.output(outputDocument, fileOutputStream);
                }
                finally {
                    // The file is closed even if writing the document fails.
                    fileOutputStream.close();
                }
            }
            catch (JDOMException ex) {
                ExceptionHandler.handleException(ex);
            }
            catch (IOException ex) {
                ExceptionHandler.handleException(ex);
            }
            catch (System.Exception ex) {
                Throwable.instancehelper_printStackTrace(ex);
            }

            // Also reached after one of the handlers above has caught an exception.
            java.lang.System.@out.println("Generated digest XML: " + new File(outputFile).getAbsolutePath());
            return stringBuilder.toString();
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers share it with this instance.
        /// </summary>
        public virtual List getBase64Fingerprints() {
            return base64Fingerprints;
        }

        public virtual Dictionary getDictionary() {
            return dictionary;
        }

        /// <summary>
        /// Starts terse and then turns on each flag whose name appears in the type attribute of any
        /// output child of the root. The match is by substring, so "dataSourceFull" also enables
        /// the data source. On any handled failure the output stays terse.
        /// </summary>
        public virtual void outputFields(string config_file) {
            setTerse();
            try {
                var file = new File(config_file);
                var saxBuilder = new SAXBuilder();
                saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                var document = saxBuilder.build(file);
                var rootElement = document.getRootElement();
                var iterator = rootElement.getChildren("output").iterator();
                while (iterator.hasNext()) {
                    var element = (Element) iterator.next();
                    if (element.getAttributeValue("type").Contains("dataSource"))
                        showDataSource = true;
                    if (element.getAttributeValue("type").Contains("digest"))
                        showDigest = true;
                    if (element.getAttributeValue("type").Contains("dictionary"))
                        showDictionary = true;
                }
            }
            catch (FileNotFoundException) {
                ExceptionHandler.handleException(new Exception("Fingerprinter: Output configuration file not found: Setting terse output"));
                logger.error("File Not found: Setting terse output");
            }
            catch (UnsupportedEncodingException ex) {
                logger.error("Unsupported Encoding Exception");
                ExceptionHandler.handleException(ex);
            }
            catch (JDOMException ex) {
                logger.error("JDOM Exception");
                ExceptionHandler.handleException(ex);
            }
            catch (IOException ex) {
                logger.error("IOException");
                ExceptionHandler.handleException(ex);
            }
        }
    }
}
