/*
 * Builds, stores, trims and writes a token dictionary that maps each Token to a DictionaryEntry
 * holding its position, frequency, document count and IDF. There are three ways to fill it.
 * makeDictionary runs a FileLister-driven pool of DictionaryWorker threads,
 * createPartialDictionary feeds PartialDictionaryWorker threads from an explicit file list, and
 * the string constructor loads a saved XML file. Both building paths finish with computeIDFs. The
 * synchronized mergeDictionary folds a per-document token map into the shared map, nextPosition
 * and totalDocuments. After building, trimByIDF keeps only entries whose normalized IDF lies in a
 * range and renumbers their positions. saveDictionaryXML and stdOutDictionaryXML emit the same
 * element layout that loadDictionaryXML reads back. The tokenizer list can be set once per
 * instance.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using org.jdom;
using edu.quaromex.lorsatix.utility;
using edu.quaromex.lorsatix.tokenizers;
using java.util.concurrent;
using java.io;
using java.lang;
using java.util;
using System.Linq;
using org.slf4j;
using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;

namespace edu.quaromex.lorsatix.dictionary {
    
    
    /// <summary>
    /// Exposed to Java code as Serializable and Iterable over the map's entries, and to .NET code
    /// as IEnumerable and ISerializable, with both sides bridged through the IKVM runtime.
    /// </summary>
    [global::IKVM.Attributes.Implements(new string[] {
        "java.io.Serializable",
        "java.lang.Iterable"})]
    [global::IKVM.Attributes.Signature("Ljava/lang/Object;Ljava/io/Serializable;Ljava/lang/Iterable<Ljava/util/Map$Entry<Ledu/georgeto" +
        "wn/lorsatix/utility/Token;Ledu/quaromex/lorsatix/dictionary/DictionaryEntry;>;>;")]
    [global::System.SerializableAttribute()]
    public class Dictionary : global::java.lang.Object, global::java.io.Serializable.__Interface, global::java.lang.Iterable, global::System.Collections.IEnumerable, global::System.Runtime.Serialization.ISerializable {
        
        // Java serialization version identifier; changing it makes previously serialized instances
        // incompatible with this class.
        private const long serialVersionUID = 8334786910169166049L;
        
        // Set by trimByIDF or read from a saved file. When true, trimmed_min and trimmed_max are
        // written to and read from the XML; when false they are skipped.
        private bool trimmed;
        
        // Count of mergeDictionary calls, one per document merged. It is the argument passed to
        // each entry's computeIDF.
        private int totalDocuments;
        
        // Number of worker threads started by createFullDictionary and createPartialDictionary.
        // The no-argument constructor sets it to the processor count and threadingOn overrides it.
        // The filename constructor does not set it, so it stays 0 there until threadingOn is
        // called.
        private int maxThread;
        
        // Position to give the next token that mergeDictionary has not seen before. Outside
        // mergeDictionary, which is synchronized, reads and writes of this field are wrapped in
        // lock(this) so they share one monitor.
        private int nextPosition;
        
        // Largest IDF seen so far, and the divisor used by getNormalizedIDF. It is loaded from the
        // maxIDF attribute, raised by computeIDFs and left unchanged by trimByIDF.
        private double maxIDFfound;
        
        // Upper bound of the normalized-IDF range last passed to trimByIDF. Both constructors
        // default it to 1.
        private double trimmed_max;
        
        // Lower bound of the normalized-IDF range last passed to trimByIDF. Both constructors
        // default it to 0.
        private double trimmed_min;
        
        // Name of the .jar found in jps output, the value loaded from a saved file, or the value
        // given to the public setter. It is written to the XML only when it is non-empty.
        private string creatingProgram;
        
        // Text of Date.toString, stamped each time the dictionary is written out.
        private string creation;
        
        // Set to the path given to the loader, or to the absolute path of the file being saved.
        private string dictionaryFileName;
        
        // When saving, this is the filename text after its last '/'. When loading, it comes from
        // the root name attribute, which saveDictionaryXML fills with the absolute file path.
        private string dictionaryName;
        
        // Absolute path of the directory that was tokenized. It is returned by getSource and
        // written as the directory attribute.
        private string directory;
        
        // Random 128-bit non-negative integer in decimal form, made fresh by the no-argument
        // constructor.
        private string GUID;
        
        // Canonical host name of the machine that built the dictionary, or the value loaded from
        // file.
        private string systemID;
        
        // Maps each Token to its DictionaryEntry. It is a HashMap in both constructors and after
        // trimming, so the order of iteration, saving and renumbering is unspecified.
        [global::IKVM.Attributes.Signature("Ljava/util/Map<Ledu/quaromex/lorsatix/utility/Token;Ledu/quaromex/lorsatix/dictionary/Diction" +
            "aryEntry;>;")]
        private global::java.util.Map dictionary;
        
        // Tokenizer configuration. Once it is non-null, both setTokenizers overloads refuse to
        // replace it.
        private global::edu.quaromex.lorsatix.tokenizers.TokenizerList tokenizers;
        
        [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static global::org.slf4j.Logger logger;
        
        // Runs jps -m, the JDK tool that lists running JVMs with their main arguments, and records
        // a whitespace-separated item containing ".jar". Each such item overwrites the previous
        // one, so the last match wins. For example, output lines "12 a.jar x" and "34 b.jar" give
        // "b.jar".
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 23, 111, 107, 102, 183, 104, 182, 110, 127, 4, 127, 1, 8, 
            237, 71, 102, 107, 107, 107, 223, 0, 2, 98, 135})]
        private void setCreatingProgram() {
            logger.info("Start");
            // Reset first so that an empty value remains if jps prints nothing matching or cannot
            // be run.
            creatingProgram = "";
            global::java.lang.Runtime rt = global::java.lang.Runtime.getRuntime();
            string[] args = new string[] {
                    "jps",
                    "-m"};
            try {
                global::java.lang.Process p = rt.exec(args);
                global::java.io.BufferedReader b = new global::java.io.BufferedReader(new global::java.io.InputStreamReader(p.getInputStream(), "UTF-8"));
                string line;
                // Items from every listed process are scanned, not only the current one.
                while ((line = b.readLine()) != null) {
                    foreach (string item in global::java.lang.String.instancehelper_split(line, "\\s")) {
                        if (item.Contains(".jar")) {
                            creatingProgram = item;
                        }
                    }
                }
                // All three process streams are closed so the child's pipes are released once its
                // output has been read.
                b.close();
                p.getInputStream().close();
                p.getOutputStream().flush();
                p.getOutputStream().close();
                p.getErrorStream().close();
            }
            catch (global::java.io.IOException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
        }
        
        // Stores the local host's canonical name. If the host cannot be resolved, systemID keeps
        // its earlier value, which is null on a new instance.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 67, 191, 3, 2, 97, 166})]
        private void setSystemID() {
            try {
                this.systemID = global::java.net.InetAddress.getLocalHost().getCanonicalHostName();
            }
            catch (global::java.net.UnknownHostException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
        }
        
        // Restores a dictionary from the XML layout that saveDictionaryXML writes: root attributes
        // for metadata, then tokenizer elements, then one token element per entry. Any exception
        // in the catch list is routed to ExceptionHandler, and fields set before the failure keep
        // their values.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            44, 167, 113, 102, 104, 135, 177, 177, 177, 177, 113, 177, 188, 182, 
            187, 136, 124, 252, 69, 105, 118, 191, 99, 103, 127, 13, 110, 110, 
            159, 15, 111, 101, 168, 109, 203, 127, 13, 159, 22, 255, 58, 70, 
            253, 78, 229, 52, 97, 111, 239, 74, 226, 55, 97, 111, 239, 71, 226, 
            58, 97, 111, 207, 226, 61, 97, 111, 143})]
        private void loadDictionaryXML(string dictionaryFileName) {
            this.dictionaryFileName = dictionaryFileName;
            try {
                global::java.io.File file = new global::java.io.File(this.dictionaryFileName);
                // External general entities, external parameter entities and external DTD loading
                // are turned off, so building the document does not fetch content from outside the
                // file.
                global::org.jdom.input.SAXBuilder builder = new global::org.jdom.input.SAXBuilder();
                builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                builder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
                global::org.jdom.Document document = builder.build(file);
                global::org.jdom.Element rootElement = document.getRootElement();
                this.dictionaryName = rootElement.getAttributeValue("name");
                this.GUID = rootElement.getAttributeValue("GUID");
                this.systemID = rootElement.getAttributeValue("systemID");
                this.creatingProgram = rootElement.getAttributeValue("creatingProgram");
                this.creation = rootElement.getAttributeValue("creation");
                this.directory = rootElement.getAttributeValue("directory");
                // A missing maxIDF makes Double.valueOf throw NullPointerException, and a missing
                // totalDocuments or nextPosition makes parseInt throw NumberFormatException. None
                // of the catch clauses below handle these runtime exceptions.
                this.maxIDFfound = global::java.lang.Double.valueOf(rootElement.getAttributeValue("maxIDF")).doubleValue();
                this.totalDocuments = global::java.lang.Integer.parseInt(rootElement.getAttributeValue("totalDocuments"));
                // Boolean.valueOf returns false for null or any text other than "true" (ignoring
                // case). In that case the trim bounds keep their constructor defaults of 0 and 1.
                this.trimmed = global::java.lang.Boolean.valueOf(rootElement.getAttributeValue("trimmed")).booleanValue();
                if (this.trimmed) {
                    this.trimmed_min = global::java.lang.Double.valueOf(rootElement.getAttributeValue("trimmed_min")).doubleValue();
                    this.trimmed_max = global::java.lang.Double.valueOf(rootElement.getAttributeValue("trimmed_max")).doubleValue();
                }
                lock (this) {
                    this.nextPosition = global::java.lang.Integer.parseInt(rootElement.getAttributeValue("nextPosition"));
                }
                // Each tokenizer's name and optional parameter are joined with one space and
                // trimmed, which reverses the split done on save. For example, name A with
                // parameter 3 gives "A 3".
                global::java.util.Vector tokenizerVec = new global::java.util.Vector();
                global::java.util.Iterator iter = rootElement.getChildren("tokenizer").iterator();
                while (iter.hasNext()) {
                    global::org.jdom.Element tokenizerElement = ((global::org.jdom.Element)iter.next());
                    string name = tokenizerElement.getAttributeValue("name");
                    if ((tokenizerElement.getAttribute("parameter") != null)) {
                        name = name + " " + tokenizerElement.getAttributeValue("parameter");
                    }
                    tokenizerVec.add(global::java.lang.String.instancehelper_trim(name));
                }
                // On a freshly constructed instance tokenizers is null, so this creates the
                // TokenizerList from the names.
                setTokenizers(tokenizerVec);
                // Clears old entries so the loaded token elements replace the contents rather than
                // being added to them.
                if ((!this.dictionary.isEmpty())) {
                    this.dictionary.clear();
                }
                iter = rootElement.getChildren("token").iterator();
                while (iter.hasNext()) {
                    global::org.jdom.Element tokenElement = ((global::org.jdom.Element)iter.next());
                    // The Token is rebuilt from its name and byte offsets, and the entry from
                    // position, frequency, document count and stored idf. The saved idfNorm
                    // attribute is not read; normalized values are recomputed as idf divided by
                    // maxIDF.
                    global::edu.quaromex.lorsatix.utility.Token token = new global::edu.quaromex.lorsatix.utility.Token(tokenElement.getAttributeValue("name"), global::java.lang.Integer.parseInt(tokenElement.getAttributeValue("start_byte")), global::java.lang.Integer.parseInt(tokenElement.getAttributeValue("end_byte")));
                    DictionaryEntry newEntry = new DictionaryEntry(token, global::java.lang.Integer.parseInt(tokenElement.getAttributeValue("position")), global::java.lang.Integer.parseInt(tokenElement.getAttributeValue("frequency")), global::java.lang.Integer.parseInt(tokenElement.getAttributeValue("documentCount")), global::java.lang.Double.parseDouble(tokenElement.getAttributeValue("idf")));
                    // If two token elements produce equal Tokens, the later one replaces the
                    // earlier one in the map.
                    this.dictionary.put(token, newEntry);
                }
            }
            catch (global::java.io.FileNotFoundException e) {
                logger.error("File Not Found");
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("File could not be found"));
            }
            catch (global::java.io.UnsupportedEncodingException e1) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Unsupported Encoding"));
                logger.error("Unsuported Encoding");
            }
            catch (global::org.jdom.JDOMException e1) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("JDOM Exception"));
                logger.error("JDOM Exception");
            }
            catch (global::java.io.IOException e1) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("IO Exception"));
                logger.error("IOException");
            }
        }
        
        // Accepts the tokenizer names once. Later calls pass silently only when the new list has
        // the same size and contains every current name in any order; for example, current [A, B]
        // and new [B, A] is accepted and leaves the list unchanged. Any other list is reported to
        // ExceptionHandler.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 97, 104, 110, 191, 12, 111, 177})]
        public virtual void setTokenizers(global::java.util.List tokenizerVec) {
            if ((this.tokenizers == default(global::edu.quaromex.lorsatix.tokenizers.TokenizerList))) {
                this.tokenizers = new global::edu.quaromex.lorsatix.tokenizers.TokenizerList(tokenizerVec);
            }
            else if (((this.tokenizers.getNames().size() != tokenizerVec.size()) 
                        || (tokenizerVec.containsAll(this.tokenizers.getNames()) == false))) {
                logger.info("Dictionary cannot reset tokenizers in a dictionary");
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Cannot reset tokenizers in a dictionary"));
            }
        }
        
        // Asks every entry to compute its IDF from totalDocuments and keeps the largest result in
        // maxIDFfound. The field is not reset first, so it ends as the maximum of its earlier
        // value and every IDF returned here.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            161, 66, 98, 108, 126, 131, 111, 144, 120, 121, 165})]
        private void computeIDFs() {
            global::java.util.Set set = this.dictionary.entrySet();
            global::java.util.Iterator iter = set.iterator();
            while (iter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)iter.next());
                // A null entry stops the computation with a RuntimeException after printing a
                // message to standard error.
                if ((mapEntry == default(global::java.util.Map.Entry))) {
                    global::System.Console.Error.WriteLine("Null TOKEN!");
                    throw new global::java.lang.RuntimeException("Null Token");
                }
                double idf = ((DictionaryEntry)mapEntry.getValue()).computeIDF(this.totalDocuments);
                this.maxIDFfound = ((idf > this.maxIDFfound) ? idf : this.maxIDFfound);
            }
        }
        
        // Scales an entry's IDF by the largest IDF found, so the top entry gets 1. For example,
        // IDF 1.5 with maxIDFfound 3.0 gives 0.5. If maxIDFfound is 0, floating-point division
        // gives NaN or Infinity rather than an exception.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(557)]
        public virtual double getNormalizedIDF(DictionaryEntry entry) {
            return entry.getIDF() / this.maxIDFfound;
        }
        
        // Reads tokenizer elements from a configuration XML file, using the same parser settings
        // and the same name-plus-parameter joining as loadDictionaryXML, and passes the resulting
        // names to setTokenizers.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            160, 78, 103, 102, 136, 135, 135, 127, 13, 174, 127, 10, 159, 16, 175, 
            110, 159, 15, 143, 101, 255, 11, 69, 2, 98, 135})]
        private void addTokenizers(string config_file) {
            try {
                global::java.io.File file = new global::java.io.File(config_file);
                global::org.jdom.input.SAXBuilder builder = new global::org.jdom.input.SAXBuilder();
                builder.setFeature("http://xml.org/sax/features/external-general-entities", false);
                builder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
                builder.setFeature("http://apache.org/xml/features/nonvalidating/load-external-dtd", false);
                global::org.jdom.Document document = builder.build(file);
                global::org.jdom.Element rootElement = document.getRootElement();
                global::java.util.Vector tokenizerVec = new global::java.util.Vector();
                global::java.util.List tokenizerElements = rootElement.getChildren("tokenizer");
                global::java.util.Iterator iter = tokenizerElements.iterator();
                while (iter.hasNext()) {
                    global::org.jdom.Element tokenizerElement = ((global::org.jdom.Element)iter.next());
                    string name = tokenizerElement.getAttributeValue("name");
                    // Only the first tokenizer is checked. Its name must contain "FileTokenizer";
                    // otherwise the problem is reported and printed, and the loop still goes on to
                    // collect the remaining tokenizers.
                    if ((tokenizerVec.size() == 0)) {
                        if ((name.Contains("FileTokenizer") == false)) {
                            global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: First tokenizer (" + name + ") must read from a file."));
                            global::System.Console.Error.WriteLine("FileTokenizer is not the first tokenizer in the list ");
                        }
                    }
                    if ((tokenizerElement.getAttribute("parameter") != null)) {
                        name = name + " " + tokenizerElement.getAttributeValue("parameter");
                    }
                    tokenizerVec.add(global::java.lang.String.instancehelper_trim(name));
                }
                setTokenizers(tokenizerVec);
            }
            catch (global::org.jdom.JDOMException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
            catch (global::java.io.IOException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
        }
        
        // Checks the state required before a build: a non-null, non-empty tokenizer name list and
        // a non-null map. Each failure is reported separately through ExceptionHandler.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            162, 87, 141, 143, 147, 143, 136, 177})]
        private void dictionaryException() {
            if ((this.tokenizers.getNames() == default(global::java.util.List))) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Null tokenizerList"));
            }
            if ((this.tokenizers.getNames().size() < 1)) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Empty tokenizerList"));
            }
            if ((this.dictionary == default(global::java.util.Map))) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Null dictionary"));
            }
        }
        
        // Tokenizes everything that fileLister supplies using maxThread DictionaryWorker threads,
        // then computes IDFs. Each worker receives the tokenizer names, this dictionary, the
        // lister and a shared poison File.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            160, 157, 139, 145, 108, 159, 5, 110, 127, 0, 127, 12, 114, 241, 60, 
            233, 72, 136, 214, 226, 61, 97, 143, 226, 69, 98, 166, 211, 226, 61, 
            97, 239, 69, 98, 109, 126, 4, 232, 71, 137, 103, 162, 229, 69, 102})]
        private void createFullDictionary(edu.quaromex.lorsatix.utility.FileLister fileLister) {
            this.dictionary.clear();
            this.directory = fileLister.getDirectory().getAbsolutePath();
            global::java.util.List threadList = new global::java.util.ArrayList(this.maxThread);
            // The poison File is named after a random 128-bit number, making a clash with a real
            // file path unlikely. It is handed to every worker and later placed into the lister to
            // signal the end of input.
            global::java.io.File poison = new global::java.io.File(new global::java.math.BigInteger(128, new global::java.util.Random()).toString());
            // Workers are daemon threads, so they do not keep the JVM alive after the main thread
            // finishes.
            for (int i = 0; (i < this.maxThread); i = (i + 1)) {
                threadList.add(i, new global::edu.quaromex.lorsatix.dictionary.DictionaryWorker(this.tokenizers.getNames(), this, fileLister, poison));
                ((global::edu.quaromex.lorsatix.dictionary.DictionaryWorker)threadList.get(i)).setName("Dictionary Worker " + i);
                ((global::edu.quaromex.lorsatix.dictionary.DictionaryWorker)threadList.get(i)).setDaemon(true);
                ((global::edu.quaromex.lorsatix.dictionary.DictionaryWorker)threadList.get(i)).start();
            }
            // Polls every 250 ms until the lister reports that its queue has been loaded.
            while ((fileLister.getLoaded() == false)) {
                try {
                    global::java.lang.Thread.sleep(250);
                }
                catch (global::java.lang.InterruptedException ignore) {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Create Full Dictionary: Interuppted exceptionloading fileLister"));
                }
            }
            // Every 100 ms this counts the workers in the WAITING state. Only when all of them are
            // waiting is the poison placed into the lister, once, and the loop ends. For example,
            // with 4 workers of which 3 are waiting, the loop just sleeps again.
            for (bool donetokenizing = false; (donetokenizing == false); ) {
                try {
                    global::java.lang.Thread.sleep(100);
                }
                catch (global::java.lang.InterruptedException ignore) {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Create Full Dictionary: Interrupted Exception, threads improperly terminated "));
                }
                int waitingCounter = 0;
                for (int i = 0; (i < threadList.size()); i = (i + 1)) {
                    if ((((global::edu.quaromex.lorsatix.dictionary.DictionaryWorker)threadList.get(i)).getState() == global::java.lang.Thread.State.valueOf("WAITING"))) {
                        waitingCounter = (waitingCounter + 1);
                    }
                }
                if ((waitingCounter == threadList.size())) {
                    fileLister.putPoison(poison);
                    donetokenizing = true;
                }
            }
            // IDFs depend on the final totalDocuments, so they are computed only after tokenizing
            // is judged complete.
            this.computeIDFs();
        }
        
        // Writes the dictionary as UTF-8 XML to filename and updates dictionaryFileName,
        // dictionaryName and creation as side effects. The layout matches what loadDictionaryXML
        // reads, plus an idfNorm attribute on each token that the loader does not read.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            162, 132, 113, 118, 112, 139, 107, 114, 114, 114, 118, 114, 118, 114, 
            118, 114, 120, 119, 119, 104, 119, 151, 104, 119, 117, 127, 10, 110, 
            108, 113, 103, 102, 108, 145, 105, 133, 159, 0, 108, 126, 127, 4, 
            127, 4, 127, 4, 127, 4, 127, 4, 127, 5, 127, 6, 244, 69, 226, 60, 
            129, 191, 11, 165, 104, 114, 103, 109, 105, 139, 159, 10, 187, 2, 
            98, 135})]
        public virtual void saveDictionaryXML(string filename) {
            dictionaryFileName = new global::java.io.File(filename).getAbsolutePath();
            // LastIndexOf returns -1 when there is no '/', so the whole filename is used. For
            // example, "out/d.xml" gives "d.xml" and "d.xml" stays "d.xml".
            dictionaryName = filename.Substring(filename.LastIndexOf('/') + 1);
            creation = new global::java.util.Date().toString();
            // Numbers are written with at most four decimals and no trailing zeros. For example,
            // 2.302585 becomes "2.3026" and 3.0 becomes "3".
            global::java.text.NumberFormat numberFormat = new global::java.text.DecimalFormat("#0.####");
            Element rootElement = new Element("dictionary");
            // The name attribute receives the absolute path, not the shortened dictionaryName.
            rootElement.setAttribute("name", dictionaryFileName);
            rootElement.setAttribute("GUID", GUID);
            rootElement.setAttribute("systemID", systemID);
            // Optional metadata is written only when it is non-null and non-empty, so a reloaded
            // dictionary may get null for these fields.
            if (getCreatingProgram() != null && getCreatingProgram().Length > 0) {
                rootElement.setAttribute("creatingProgram", creatingProgram);
            }
            if (getCreation() != null && getCreation().Length > 0) {
                rootElement.setAttribute("creation", creation);
            }
            if (getSource() != null && getSource().Length > 0) {
                rootElement.setAttribute("directory", directory);
            }
            rootElement.setAttribute("maxIDF", numberFormat.format(maxIDFfound));
            rootElement.setAttribute("totalDocuments", global::java.lang.String.valueOf(totalDocuments));
            rootElement.setAttribute("trimmed", global::java.lang.String.valueOf(trimmed));
            // The trim bounds are written with String.valueOf, at full precision, unlike the
            // four-decimal IDF values.
            if (trimmed) {
                rootElement.setAttribute("trimmed_min", global::java.lang.String.valueOf(trimmed_min));
                rootElement.setAttribute("trimmed_max", global::java.lang.String.valueOf(trimmed_max));
            }
            lock (this) {
                rootElement.setAttribute("nextPosition", global::java.lang.String.valueOf(nextPosition));
            }
            // Each tokenizer name is split on whitespace into the name and parameter attributes.
            // Parts after the second are not written, so "A 3 x" is saved as name A with parameter
            // 3.
            global::java.util.Iterator iter = tokenizers.getNames().iterator();
            while (iter.hasNext()) {
                string name = ((string)iter.next());
                string[] parts = global::java.lang.String.instancehelper_split(name, "\\s");
                Element tokenizerElement = new Element("tokenizer");
                tokenizerElement.setAttribute("name", parts[0]);
                if (parts.Length > 1) {
                    tokenizerElement.setAttribute("parameter", parts[1]);
                }
                
                rootElement.addContent(tokenizerElement);
            }
            // This goes through iterator(), which returns an iterator over the live entry set.
            iter = this.iterator();
            while (iter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)iter.next());
                try {
                    Element tokenElement = new Element("token");
                    tokenElement.setAttribute("name", ((edu.quaromex.lorsatix.utility.Token)mapEntry.getKey()).name());
                    tokenElement.setAttribute("start_byte", global::java.lang.String.valueOf(((edu.quaromex.lorsatix.utility.Token)mapEntry.getKey()).start_byte()));
                    tokenElement.setAttribute("end_byte", global::java.lang.String.valueOf(((edu.quaromex.lorsatix.utility.Token)mapEntry.getKey()).end_byte()));
                    tokenElement.setAttribute("position", global::java.lang.String.valueOf(((DictionaryEntry)mapEntry.getValue()).getPosition()));
                    tokenElement.setAttribute("frequency", global::java.lang.String.valueOf(((DictionaryEntry)mapEntry.getValue()).getFrequencyCount()));
                    tokenElement.setAttribute("documentCount", global::java.lang.String.valueOf(((DictionaryEntry)mapEntry.getValue()).getDocumentCount()));
                    tokenElement.setAttribute("idf", numberFormat.format(((DictionaryEntry)mapEntry.getValue()).getIDF()));
                    tokenElement.setAttribute("idfNorm", numberFormat.format(getNormalizedIDF(((DictionaryEntry)mapEntry.getValue()))));
                    rootElement.addContent(tokenElement);
                }
                catch (org.jdom.IllegalDataException illex) {
                    global::System.Console.Error.WriteLine("Dictionary.org.jdom.IllegalDataException prohibits token from being added to dictionary: " + mapEntry.getKey());
                }
            }
            try {
                global::org.jdom.Document doc = new global::org.jdom.Document(rootElement);
                // The file is written as UTF-8 with pretty formatting. The stream is closed
                // whether or not the write succeeds.
                global::java.io.FileOutputStream outFile = new global::java.io.FileOutputStream(dictionaryFileName);
                try {
                    global::org.jdom.output.Format format = global::org.jdom.output.Format.getPrettyFormat();
                    format.setEncoding("UTF-8");
                    global::org.jdom.output.XMLOutputter outputter = new global::org.jdom.output.XMLOutputter(format);
                    outputter.output(doc, outFile);
                    global::System.Console.Out.WriteLine("Writing dictionary to " + dictionaryFileName);
                }
                finally {
                    outFile.close();
                }
            }
            catch (global::java.io.IOException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
        }
        
        // Keeps only entries whose normalized IDF lies within [min, max], inclusive at both ends,
        // and gives them new positions starting at 0. For example, with maxIDFfound 4, min 0.1 and
        // max 0.9: IDF 0.2 (0.05) is dropped, IDF 2 (0.5) is kept, and IDF 3.6 (0.9) is kept.
        // totalDocuments and maxIDFfound are not changed, so later normalized values are still
        // relative to the pre-trim maximum.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 197, 143, 102, 127, 43, 207, 104, 207, 103, 105, 169, 98, 134, 
            145, 107, 108, 127, 11, 113, 100, 179, 101, 103, 113})]
        public virtual void trimByIDF(double min, double max) {
            global::System.Console.Out.WriteLine("Trimming the dictionary");
            // The condition also reports min equal to max, not only min greater than max.
            if ((min >= max)) {
                edu.quaromex.lorsatix.utility.Global.debug("IDF Range Max {" + global::java.lang.String.valueOf(max) + "}" + "cannot be greater than min{" + global::java.lang.String.valueOf(min) + "}", "");
                edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("IDF Range cannot be greater than min"));
            }
            if (this.trimmed) {
                global::System.Console.Error.WriteLine("Dictionary trimming an already trimmed dictionary might be a bad idea");
            }
            this.trimmed = true;
            this.trimmed_min = min;
            this.trimmed_max = max;
            // This local variable shadows the field. Kept entries are renumbered from 0 in HashMap
            // iteration order, and the field nextPosition then follows the last of them.
            int nextPosition = 0;
            global::java.util.HashMap trimDictionary = new global::java.util.HashMap();
            global::java.util.Iterator mapEntryIter = this.dictionary.entrySet().iterator();
            while (mapEntryIter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)mapEntryIter.next());
                double normalizedIDF = getNormalizedIDF(((edu.quaromex.lorsatix.dictionary.DictionaryEntry)mapEntry.getValue()));
                // Both tests are written as "not outside", so a NaN normalized value, which fails
                // every comparison, is kept.
                if (((normalizedIDF < min) == false) 
                            && ((normalizedIDF > max) == false)) {
                    edu.quaromex.lorsatix.dictionary.DictionaryEntry de = ((edu.quaromex.lorsatix.dictionary.DictionaryEntry)mapEntry.getValue());
                    // setPosition is called on the existing DictionaryEntry object, so any other
                    // map or caller holding the same entry sees the new position.
                    de.setPosition(nextPosition);
                    nextPosition++;
                    trimDictionary.put(mapEntry.getKey(), mapEntry.getValue());
                }
            }
            // Entries outside the range are dropped by replacing the field with the new map
            // instead of removing them from the old one.
            this.dictionary = trimDictionary;
            lock (this) {
                this.nextPosition = nextPosition;
            }
            logger.info("end");
        }
        
        public virtual string getCreatingProgram() {
            return creatingProgram;
        }
        
        public virtual string getCreation() {
            return creation;
        }
        
        public virtual string getSource() {
            return directory;
        }
        
        // The Synchronized option locks this instance only while the iterator is created. The
        // returned iterator walks the live entry set, and walking it is not locked.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Signature("()Ljava/util/Iterator<Ljava/util/Map$Entry<Ledu/quaromex/lorsatix/utility/Token;Ledu/georg" +
            "etown/lorsatix/dictionary/DictionaryEntry;>;>;")]
        [global::IKVM.Attributes.LineNumberTable(429)]
        public virtual global::java.util.Iterator iterator() {
            return this.dictionary.entrySet().iterator();
        }
        
        // Makes an empty dictionary with default trim bounds, runs jps to find the creating
        // program, resolves the host name, generates a random GUID and uses one worker thread per
        // available processor.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            16, 232, 45, 108, 236, 72, 235, 75, 107, 103, 103, 108, 102, 102, 
            127, 0, 112, 103})]
        public Dictionary() {
            this.trimmed_max = 1;
            this.trimmed_min = 0;
            this.dictionary = new global::java.util.HashMap();
            this.dictionaryName = "";
            this.nextPosition = 0;
            this.totalDocuments = 0;
            this.maxIDFfound = 0;
            this.setCreatingProgram();
            this.setSystemID();
            this.GUID = new global::java.math.BigInteger(128, new global::java.util.Random()).toString();
            this.maxThread = global::java.lang.Runtime.getRuntime().availableProcessors();
            this.trimmed = false;
        }
        
        // Loads a dictionary from a saved XML file. Fields the file does not hold keep their
        // defaults, including maxThread at 0.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            33, 232, 28, 108, 236, 72, 235, 92, 105})]
        public Dictionary(string dictionaryFilename) {
            this.trimmed_max = 1;
            this.trimmed_min = 0;
            this.dictionary = new global::java.util.HashMap();
            this.loadDictionaryXML(dictionaryFilename);
        }
        
        // Copies the map contents and the build statistics from another dictionary into this one.
        // putAll copies references, so both dictionaries share the same DictionaryEntry objects,
        // and tokenizers becomes the same TokenizerList object. GUID, systemID, creatingProgram,
        // creation and the file names are not copied, and the trim bounds are copied only when the
        // source is trimmed.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            160, 116, 107, 113, 140, 140, 140, 104, 173, 173, 141, 140, 140})]
        public virtual void clone(Dictionary anotherDictionary) {
            dictionary.clear();
            dictionary.putAll(anotherDictionary.dictionary);
            directory = anotherDictionary.directory;
            nextPosition = anotherDictionary.nextPosition;
            trimmed = anotherDictionary.trimmed;
            if (trimmed) {
                trimmed_min = anotherDictionary.trimmed_min;
                trimmed_max = anotherDictionary.trimmed_max;
            }
            maxIDFfound = anotherDictionary.maxIDFfound;
            totalDocuments = anotherDictionary.totalDocuments;
            tokenizers = anotherDictionary.tokenizers;
        }
        
        // Lookup uses the Token's equals and hashCode.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(260)]
        public virtual bool containsToken(edu.quaromex.lorsatix.utility.Token token) {
            return this.dictionary.containsKey(token);
        }
        
        // Builds the dictionary from an explicit list of files. The files are pushed through a
        // bounded queue to maxThread PartialDictionaryWorker threads, and the method waits until
        // every worker has terminated before computing IDFs. A null or empty list throws a
        // RuntimeException before any state is changed.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/io/File;>;Ljava/io/File;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            160, 227, 171, 208, 139, 140, 135, 139, 171, 172, 112, 127, 1, 127, 
            14, 115, 242, 60, 235, 72, 136, 173, 220, 226, 61, 130, 103, 226, 
            69, 187, 2, 98, 231, 69, 99, 231, 69, 252, 69, 2, 98, 231, 69, 99, 
            109, 126, 6, 232, 70, 106, 163, 133, 102})]
        public virtual void createPartialDictionary(global::java.util.List dictionaryFiles, global::java.io.File directory) {
            if (((dictionaryFiles == default(global::java.util.List)) 
                        || (dictionaryFiles.size() == 0))) {
                throw new global::java.lang.RuntimeException("Dictionary: createPartialDictionarary - nullFileLister received, exiting");
            }
            this.dictionary.clear();
            this.directory = directory.getAbsolutePath();
            global::java.util.Iterator fileIter = dictionaryFiles.iterator();
            // Capacity is 128, so put blocks while the queue is full and this thread can only get
            // ahead of the workers by that many files.
            global::java.util.concurrent.LinkedBlockingQueue fileQueue = new global::java.util.concurrent.LinkedBlockingQueue(128);
            // This poison File is queued once, after all real files, to mark the end of input. It
            // is also given to every worker at construction.
            global::java.io.File poison = new global::java.io.File("");
            global::java.util.List threadList = new global::java.util.ArrayList(this.maxThread);
            for (int i = 0; (i < this.maxThread); i = (i + 1)) {
                threadList.add(i, new global::edu.quaromex.lorsatix.dictionary.PartialDictionaryWorker(this.tokenizers.getNames(), this, fileQueue, poison));
                ((global::edu.quaromex.lorsatix.dictionary.PartialDictionaryWorker)threadList.get(i)).setName("PartialDictionaryWorker " + i);
                ((global::edu.quaromex.lorsatix.dictionary.PartialDictionaryWorker)threadList.get(i)).setDaemon(true);
                ((global::edu.quaromex.lorsatix.dictionary.PartialDictionaryWorker)threadList.get(i)).start();
            }
            while (fileIter.hasNext()) {
                try {
                    global::java.io.File file = ((global::java.io.File)fileIter.next());
                    fileQueue.put(file);
                }
                catch (global::java.lang.InterruptedException e) {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
                }
            }
            try {
                fileQueue.put(poison);
            }
            catch (global::java.lang.InterruptedException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
            // Every 100 ms this counts the workers in the TERMINATED state, and it exits only when
            // all of them have finished.
            for (bool donetokenizing = false; (donetokenizing == false); ) {
                try {
                    global::java.lang.Thread.sleep(100);
                }
                catch (global::java.lang.InterruptedException ignore) {
                    global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ignore);
                }
                int terminatedCounter = 0;
                for (int i = 0; (i < threadList.size()); i = (i + 1)) {
                    if ((((global::edu.quaromex.lorsatix.dictionary.PartialDictionaryWorker)threadList.get(i)).getState() == global::java.lang.Thread.State.valueOf("TERMINATED"))) {
                        terminatedCounter = (terminatedCounter + 1);
                    }
                }
                if ((terminatedCounter == threadList.size())) {
                    donetokenizing = true;
                }
            }
            this.computeIDFs();
        }
        
        public virtual int getMaxThread() {
            return maxThread;
        }
        
        public virtual string getDictionaryFilename() {
            return dictionaryFileName;
        }
        
        public virtual string getDictionaryName() {
            return dictionaryName;
        }
        
        public virtual string getGUID() {
            return GUID;
        }
        
        public virtual double getMaxIDFFound() {
            return maxIDFfound;
        }
        
        // Returns the upper trim bound, which is 1 by default, not maxIDFfound.
        public virtual double getMaxIDF() {
            return trimmed_max;
        }
        
        // Returns the lower trim bound, which is 0 by default.
        public virtual double getMinIDF() {
            return trimmed_min;
        }
        
        // Synchronized token lookup that returns 0 for a token not in the dictionary. A present
        // token with IDF 0 also gives 0.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            161, 172, 110, 186})]
        public virtual double getNormalizedIDF(edu.quaromex.lorsatix.utility.Token token) {
            if (this.dictionary.containsKey(token)) {
                return this.getNormalizedIDF(((DictionaryEntry)this.dictionary.get(token)));
            }
            else {
                return 0;
            }
        }
        
        // Returns -1 for a token not in the dictionary; valid positions start at 0.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            161, 197, 110, 153})]
        public virtual int getPosition(edu.quaromex.lorsatix.utility.Token token) {
            if (this.dictionary.containsKey(token)) {
                return ((global::edu.quaromex.lorsatix.dictionary.DictionaryEntry)this.dictionary.get(token)).getPosition();
            }
            else {
                return -1;
            }
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(579)]
        public virtual int size() {
            return this.dictionary.size();
        }
        
        public virtual string getSystemID() {
            return systemID;
        }
        
        public virtual edu.quaromex.lorsatix.tokenizers.TokenizerList getTokenizers() {
            return this.tokenizers;
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()Ljava/util/List<Ljava/lang/String;>;")]
        [global::IKVM.Attributes.LineNumberTable(616)]
        public virtual global::java.util.List getTokenizerNames() {
            return this.tokenizers.getNames();
        }
        
        // Copies the keys into a new Vector wrapped as a synchronized list. Later changes to the
        // dictionary are not reflected in the returned list.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Signature("()Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
        [global::IKVM.Attributes.LineNumberTable(627)]
        public virtual global::java.util.List getTokens() {
            return global::java.util.Collections.synchronizedList(new global::java.util.Vector(this.dictionary.keySet()));
        }
        
        public virtual int getTotalDocuments() {
            return totalDocuments;
        }
        
        // Builds a dictionary from a tokenizer configuration file and a directory, then saves it
        // when output_file is non-null. A null path is reported, but config_file is not checked.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            162, 26, 131, 143, 167, 134, 114, 134, 199, 99, 137})]
        public virtual void makeDictionary(string config_file, string path, string output_file) {
            if ((path == default(string))) {
                edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Null parameter(s) given."));
            }
            this.addTokenizers(config_file);
            this.dictionaryException();
            // The lister is sized with maxThread. loadQueue is called here, and
            // createFullDictionary then waits for getLoaded before it starts watching the workers.
            edu.quaromex.lorsatix.utility.FileLister fileLister = new edu.quaromex.lorsatix.utility.FileLister(path, this.maxThread);
            fileLister.loadQueue();
            this.createFullDictionary(fileLister);
            if ((output_file != default(string))) {
                this.saveDictionaryXML(output_file);
            }
        }
        
        // Builds a dictionary from tokenizer names and a directory, trims it when the IDF range is
        // narrower than [0, 1], and always saves it to output_file. The tokenizer names must match
        // any list already set, as setTokenizers requires.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("(Ljava/util/List<Ljava/lang/String;>;Ljava/lang/String;DDLjava/lang/String;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            162, 64, 138, 175, 135, 166, 114, 135, 179, 139, 106})]
        public virtual void makeDictionary(global::java.util.List tokenizersNames, string path, double min_idf, double max_idf, string output_file) {
            if ((((output_file == default(string)) 
                        || (tokenizersNames == default(global::java.util.List))) 
                        || (path == default(string)))) {
                edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Null parameter(s) given."));
            }
            this.setTokenizers(tokenizersNames);
            this.dictionaryException();
            edu.quaromex.lorsatix.utility.FileLister fileLister = new edu.quaromex.lorsatix.utility.FileLister(path, this.maxThread);
            this.createFullDictionary(fileLister);
            // Trimming is skipped only for the full range. For example, 0 and 1 skip it, while
            // 0.05 and 1 trim.
            if (((min_idf > 0) || (max_idf < 1))) {
                this.trimByIDF(min_idf, max_idf);
            }
            this.saveDictionaryXML(output_file);
        }
        
        // Folds one document's token map into the dictionary. The Synchronized option locks this
        // instance, the same monitor used by the lock(this) blocks, so concurrent calls run one at
        // a time.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        [global::IKVM.Attributes.Signature("(Ljava/util/Map<Ledu/quaromex/lorsatix/utility/Token;Ledu/quaromex/lorsatix/dictionary/Diction" +
            "aryEntry;>;)V")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            162, 108, 127, 4, 147, 159, 12, 189, 118, 110, 152, 101, 110})]
        protected internal virtual void mergeDictionary(global::java.util.Map documentTokens) {
            global::java.util.Iterator iter = documentTokens.entrySet().iterator();
            while (iter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)iter.next());
                // For a known token, the frequency from the document is added and the document
                // count rises by one; the incoming entry's own document count is not used. An
                // unknown token stores the incoming entry object itself, with the next position.
                // For example, with nextPosition 7, a known "a" of frequency 2 and a new "b": "a"
                // gains 2 frequency and 1 document, "b" takes position 7 and nextPosition becomes
                // 8.
                if (this.dictionary.containsKey(mapEntry.getKey())) {
                    ((global::edu.quaromex.lorsatix.dictionary.DictionaryEntry)this.dictionary.get(mapEntry.getKey())).incrementFrequencyCount(((global::edu.quaromex.lorsatix.dictionary.DictionaryEntry)mapEntry.getValue()).getFrequencyCount());
                    ((global::edu.quaromex.lorsatix.dictionary.DictionaryEntry)this.dictionary.get(mapEntry.getKey())).incrementDocumentCount();
                }
                else {
                    ((global::edu.quaromex.lorsatix.dictionary.DictionaryEntry)mapEntry.getValue()).setPosition(this.nextPosition);
                    this.nextPosition = this.nextPosition + 1;
                    this.dictionary.put(mapEntry.getKey(), mapEntry.getValue());
                }
            }
            // This runs once per call, even when the document map is empty.
            this.totalDocuments++;
        }
        
        // Writes the same XML as saveDictionaryXML to standard output, then prints a confirmation
        // line after the XML. There is no name attribute, and the only field updated is creation.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            162, 210, 112, 139, 139, 114, 114, 118, 114, 118, 114, 118, 114, 120, 
            119, 119, 104, 119, 151, 104, 119, 117, 127, 7, 110, 108, 113, 102, 
            145, 105, 133, 159, 0, 108, 126, 127, 4, 127, 4, 127, 4, 127, 4, 
            127, 4, 127, 5, 127, 6, 244, 69, 226, 60, 129, 182, 165, 104, 103, 
            109, 105, 110, 223, 4, 2, 98, 135})]
        public virtual void stdOutDictionaryXML() {
            this.creation = new global::java.util.Date().toString();
            global::java.text.NumberFormat numberFormat = new global::java.text.DecimalFormat("#0.####");
            Element rootElement = new Element("dictionary");
            rootElement.setAttribute("GUID", GUID);
            rootElement.setAttribute("systemID", systemID);
            if (((this.getCreatingProgram() != default(string)) 
                        && (this.getCreatingProgram().Length > 0))) {
                rootElement.setAttribute("creatingProgram", creatingProgram);
            }
            if (((this.getCreation() != default(string)) 
                        && (this.getCreation().Length > 0))) {
                rootElement.setAttribute("creation", creation);
            }
            if (((this.getSource() != default(string)) 
                        && (this.getSource().Length > 0))) {
                rootElement.setAttribute("directory", directory);
            }
            rootElement.setAttribute("maxIDF", numberFormat.format(maxIDFfound));
            rootElement.setAttribute("totalDocuments", global::java.lang.String.valueOf(totalDocuments));
            rootElement.setAttribute("trimmed", global::java.lang.String.valueOf(trimmed));
            if (this.trimmed) {
                rootElement.setAttribute("trimmed_min", global::java.lang.String.valueOf(trimmed_min));
                rootElement.setAttribute("trimmed_max", global::java.lang.String.valueOf(trimmed_max));
            }
            lock (this) {
                rootElement.setAttribute("nextPosition", global::java.lang.String.valueOf(nextPosition));
            }
            global::java.util.Iterator tokenizerIter = tokenizers.getNames().iterator();
            while (tokenizerIter.hasNext()) {
                string name = ((string)tokenizerIter.next());
                string[] parts = global::java.lang.String.instancehelper_split(name, "\\s");
                Element tokenizerElement = new Element("tokenizer");
                tokenizerElement.setAttribute("name", parts[0]);
                if ((parts.Length > 1)) {
                    tokenizerElement.setAttribute("parameter", parts[1]);
                }
                rootElement.addContent(tokenizerElement);
            }
            global::java.util.Iterator entryIter = this.iterator();
            while (entryIter.hasNext())
            {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)entryIter.next());
                try {
                    Element tokenElement = new Element("token");
                    tokenElement.setAttribute("name", ((edu.quaromex.lorsatix.utility.Token)mapEntry.getKey()).name());
                    tokenElement.setAttribute("start_byte", global::java.lang.String.valueOf(((edu.quaromex.lorsatix.utility.Token)mapEntry.getKey()).start_byte()));
                    tokenElement.setAttribute("end_byte", global::java.lang.String.valueOf(((edu.quaromex.lorsatix.utility.Token)mapEntry.getKey()).end_byte()));
                    tokenElement.setAttribute("position", global::java.lang.String.valueOf(((DictionaryEntry)mapEntry.getValue()).getPosition()));
                    tokenElement.setAttribute("frequency", global::java.lang.String.valueOf(((DictionaryEntry)mapEntry.getValue()).getFrequencyCount()));
                    tokenElement.setAttribute("documentCount", global::java.lang.String.valueOf(((DictionaryEntry)mapEntry.getValue()).getDocumentCount()));
                    tokenElement.setAttribute("idf", numberFormat.format(((DictionaryEntry)mapEntry.getValue()).getIDF()));
                    tokenElement.setAttribute("idfNorm", numberFormat.format(getNormalizedIDF(((edu.quaromex.lorsatix.dictionary.DictionaryEntry)mapEntry.getValue()))));
                    rootElement.addContent(tokenElement);
                }
                catch (org.jdom.IllegalDataException illex) {
                    // The key is passed as a logger argument, but the message contains no
                    // placeholder for it.
                    logger.error("org.jdom.IllegalDataException prohibits token from being added to dictionary: ", mapEntry.getKey());
                }
            }
            try {
                global::org.jdom.Document doc = new global::org.jdom.Document(rootElement);
                global::org.jdom.output.Format format = global::org.jdom.output.Format.getPrettyFormat();
                format.setEncoding("UTF-8");
                global::org.jdom.output.XMLOutputter outputter = new global::org.jdom.output.XMLOutputter(format);
                outputter.output(doc, global::java.lang.System.@out);
                global::java.lang.System.@out.println("Writing dictionary to standard out");
            }
            catch (global::java.io.IOException e) {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(e);
            }
        }
        
        // Replaces whatever the constructor found by running jps.
        public virtual void setCreatingProgram(string creatingProgram) {
            this.creatingProgram = creatingProgram;
        }
        
        // Sets the tokenizer list only when none is set yet. Unlike the name-list overload, any
        // second call is reported, even with identical contents.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 81, 104, 137, 177})]
        public virtual void setTokenizers(global::edu.quaromex.lorsatix.tokenizers.TokenizerList tokenizerList) {
            if ((this.tokenizers == default(global::edu.quaromex.lorsatix.tokenizers.TokenizerList))) {
                this.tokenizers = tokenizerList;
            }
            else {
                global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception("Dictionary: Cannot reset tokenizer list in a dictionary"));
            }
        }
        
        // Prints the name, document and token counts, trim state, maximum IDF and the tokenizer
        // list's string form to standard output.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 120, 127, 10, 127, 10, 127, 15, 104, 191, 64, 159, 10, 127, 10, 
            127, 12})]
        internal virtual void showStatistics() {
            global::System.Console.Out.WriteLine("Name: " + dictionaryFileName);
            global::System.Console.Out.WriteLine("# Docs: " + totalDocuments);
            global::System.Console.Out.WriteLine("# Tokens: " + dictionary.size());
            if (trimmed) {
                global::System.Console.Out.WriteLine("Trimmed: " + global::java.lang.String.valueOf(trimmed) + " (min: " + global::java.lang.String.valueOf(trimmed_min) + ", max: " + global::java.lang.String.valueOf(trimmed_max) + ")");
            }
            else {
                global::System.Console.Out.WriteLine("Trimmed: " + global::java.lang.String.valueOf(trimmed));
            }
            global::System.Console.Out.WriteLine("Max IDF: " + global::java.lang.String.valueOf(maxIDFfound));
            global::System.Console.Out.WriteLine("Tokenizers: " + tokenizers);
        }
        
        // Returns the same lines as showStatistics, each ended by the platform line separator
        // through %n.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 147, 102, 127, 26, 127, 26, 159, 31, 104, 191, 80, 159, 26, 127, 
            26, 127, 26})]
        public virtual string getStatistics() {
            global::java.lang.StringBuilder stringBuilder = new global::java.lang.StringBuilder();
            stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "Name: " + dictionaryFileName }));
            stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "# Docs: " + totalDocuments }));
            stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "# Tokens: " + dictionary.size() }));
            if (trimmed) {
                stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "Trimmed: " + global::java.lang.String.valueOf(trimmed) + " (min: " + global::java.lang.String.valueOf(trimmed_min) + ", max: " + global::java.lang.String.valueOf(trimmed_max) + ")" }));
            }
            else {
                stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "Trimmed: " + global::java.lang.String.valueOf(trimmed) }));
            }
            stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "Max IDF: " + global::java.lang.String.valueOf(maxIDFfound) }));
            stringBuilder.append(global::java.lang.String.format("%s%n", new object[] { "Tokenizers: " + tokenizers }));
            return stringBuilder.toString();
        }
        
        // Prints one line per entry in map order: the token's string form left-aligned in 25
        // columns, frequency, IDF and normalized IDF, with the two IDF values at four decimals.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 168, 127, 23, 111, 126, 159, 73, 101})]
        internal virtual void showTokens() {
            global::java.lang.System.@out.format("%-25s %-10s %-10s %-10s%n", new object[] {
                        "Token",
                        "Freq",
                        "IDF",
                        "Norm. IDF"});
            global::java.lang.System.@out.println("----------------------------------------------------------");
            global::java.util.Iterator dictionaryIter = iterator();
            while (dictionaryIter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)dictionaryIter.next());
                global::java.lang.System.@out.format("%-25s %-10s %-10.4f %-10.4f%n", new object[] {
                            mapEntry.getKey(),
                            global::java.lang.Integer.valueOf(((DictionaryEntry)mapEntry.getValue()).getFrequencyCount()),
                            global::java.lang.Double.valueOf(((DictionaryEntry)mapEntry.getValue()).getIDF()),
                            global::java.lang.Double.valueOf(getNormalizedIDF(((edu.quaromex.lorsatix.dictionary.DictionaryEntry)mapEntry.getValue())))});
            }
        }
        
        // Changes only the worker count of later builds. The value is not checked, and 0 means no
        // worker threads are started.
        public virtual void threadingOn(int numThreads) {
            this.maxThread = numThreads;
        }
        
        // Returns a new sorted set of (token, IDF) Pairs. TreeSet needs Pair to be comparable; its
        // comparison decides the order, and any pairs that compare equal are kept only once.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()Ljava/util/Set<Ledu/quaromex/lorsatix/utility/Pair<Ledu/quaromex/lorsatix/utility/Token;Ljava/" +
            "lang/Double;>;>;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            163, 239, 134, 159, 6, 159, 8, 130})]
        public virtual global::java.util.Set getDictionary() {
            global::java.util.TreeSet set = new global::java.util.TreeSet();
            global::java.util.Iterator dictionaryIter = this.dictionary.entrySet().iterator();
            while (dictionaryIter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)dictionaryIter.next());
                set.add(new edu.quaromex.lorsatix.utility.Pair(mapEntry.getKey(), global::java.lang.Double.valueOf(((DictionaryEntry)mapEntry.getValue()).getIDF())));
            }
            return set;
        }
        
        // Inverts the map to position to Token. If two entries share a position, the one visited
        // later replaces the other. After trimByIDF the keys run from 0 to size minus 1.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.Signature("()Ljava/util/Map<Ljava/lang/Integer;Ledu/quaromex/lorsatix/utility/Token;>;")]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            164, 1, 134, 159, 6, 159, 3, 130})]
        public virtual global::java.util.Map getDictionaryAndPosition() {
            global::java.util.HashMap map = new global::java.util.HashMap();
            global::java.util.Iterator dictionaryIter = this.dictionary.entrySet().iterator();
            while (dictionaryIter.hasNext()) {
                global::java.util.Map.Entry mapEntry = ((global::java.util.Map.Entry)dictionaryIter.next());
                map.put(global::java.lang.Integer.valueOf(((DictionaryEntry)mapEntry.getValue()).getPosition()), mapEntry.getKey());
            }
            return map;
        }
        
        // Returns the live map, not a copy, so changes made by the caller alter this dictionary's
        // state.
        [global::IKVM.Attributes.Signature("()Ljava/util/Map<Ledu/quaromex/lorsatix/utility/Token;Ledu/quaromex/lorsatix/dictionary/Diction" +
            "aryEntry;>;")]
        public virtual global::java.util.Map getFullDictionary() {
            return this.dictionary;
        }

        // The logger is created from the Java class object that IKVM maps from this .NET type.
        [global::IKVM.Attributes.LineNumberTable(60)]
        static Dictionary()
        {
            logger = LoggerFactory.getLogger(global::ikvm.runtime.Util.getClassFromTypeHandle(typeof(Dictionary).TypeHandle));
        }
        
        // Lets .NET foreach enumerate the dictionary through IKVM's adapter over iterator().
        [global::System.Runtime.CompilerServices.SpecialName()]
        [global::IKVM.Attributes.HideFromJava()]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return new global::ikvm.lang.IterableEnumerator(this);
        }
        
        // .NET serialization is handed to IKVM's Java serialization support, which writes the
        // instance as a Java Serializable object.
        [global::IKVM.Attributes.HideFromJava()]
        [global::System.Security.SecurityCritical]
        protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            global::ikvm.@internal.Serialization.writeObject(this, info);
        }
        
        // Explicit interface implementation that forwards to the virtual method so subclasses can
        // override it.
        void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            this.GetObjectData(info, context);
        }
        
        // Deserialization constructor that restores the fields through IKVM's Java serialization
        // support instead of running either public constructor.
        [global::IKVM.Attributes.HideFromJava()]
        protected Dictionary(SerializationInfo info, StreamingContext context) {
            global::ikvm.@internal.Serialization.readObject(this, info);
        }
    }
}
