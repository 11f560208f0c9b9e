/*
 * Reads a fingerprint XML file and copies its "dictionary" child element into a new,
 * pretty-printed UTF-8 document. The two-argument overload writes that document to a file, and the
 * one-argument overload writes it to standard output. Both overloads parse with SAXBuilder with
 * external general and parameter entities turned off. Both clone the element before putting it in
 * the new document, and both pass JDOM and I/O exceptions to ExceptionHandler instead of throwing
 * them.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using edu.quaromex.lorsatix.utility;
using java.io;
using java.lang;
using java.util.logging;
using org.jdom;
using org.jdom.input;
using org.jdom.output;
using ikvm.@internal;

namespace edu.quaromex.lorsatix.fingerprinter
{
	public class ExtractFingerprintDictionary : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger logger;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(28)]
		public ExtractFingerprintDictionary()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 185, 103, 102, 136, 103, 159, 17, 
			156, 105, 103, 109, 105, 107, 127, 27, 
			159, 6, 191, 10, 2, 98, 135
		})]
		public static void extractDictionaryXML(string input_file, string dictionary_file)
		{
			try
			{
				File file = new File(input_file);
				SAXBuilder saxBuilder = new SAXBuilder();
				// With both entity features off, the parser does not pull in external entity
				// content while it builds the document.
				saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				Document document = saxBuilder.build(file);
				Element rootElement = document.getRootElement();
				// A null or empty dictionary_file (for example "") makes the output path the
				// dictionary element's "name" attribute; any other value is made absolute, so
				// "dict.xml" becomes the current directory's dict.xml.
				string outputFile = (dictionary_file == null || dictionary_file.Length < 1) ? rootElement.getChild("dictionary").getAttributeValue("name") : new File(dictionary_file).getAbsolutePath();
				// The element is cloned because a JDOM element still attached to its source
				// document cannot be the root of a second document.
				Document dictionaryDocument = new Document((Element)rootElement.getChild("dictionary").clone());
				FileOutputStream fileOutputStream = new FileOutputStream(outputFile);
				// The stream is closed whether or not the output succeeds.
				try
				{
					Format prettyFormat = Format.getPrettyFormat();
					prettyFormat.setEncoding("UTF-8");
					XMLOutputter xmlOutputter = new XMLOutputter(prettyFormat);
					xmlOutputter.output(dictionaryDocument, fileOutputStream);
					// Both messages go to standard output, not the logger.
					java.lang.System.@out.println("Dictionary in " + file.getAbsolutePath() + " written to " + outputFile);
					java.lang.System.@out.println("ExtractFingerprintDictionary - extractDictionaryXML - Writing dictionary to " + outputFile);
				}
				finally
				{
					fileOutputStream.close();
				}
			}
			catch (JDOMException ex)
			{
				ExceptionHandler.handleException(ex);
			}
			catch (IOException ex2)
			{
				ExceptionHandler.handleException(ex2);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			25, 103, 102, 200, 102, 108, 104, 107, 
			173, 223, 23, 2, 98, 135
		})]
		public static void extractDictionaryXML(string input_file)
		{
			try
			{
				File file = new File(input_file);
				SAXBuilder saxBuilder = new SAXBuilder();
				saxBuilder.setFeature("http://xml.org/sax/features/external-general-entities", false);
				saxBuilder.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				Document document = saxBuilder.build(file);
				Format prettyFormat = Format.getPrettyFormat();
				prettyFormat.setEncoding("UTF-8");
				XMLOutputter xmlOutputter = new XMLOutputter(prettyFormat);
				// The output goes straight to System.out, which is left open.
				xmlOutputter.output(new Document((Element)document.getRootElement().getChild("dictionary").clone()), java.lang.System.@out);
				ExtractFingerprintDictionary.logger.log(Level.INFO, "Writing Dictionary to Console");
			}
			catch (JDOMException ex)
			{
				ExceptionHandler.handleException(ex);
			}
			catch (IOException ex2)
			{
				ExceptionHandler.handleException(ex2);
			}
		}

		[LineNumberTable(30)]
		static ExtractFingerprintDictionary()
		{
			// The logger takes the Fingerprinter class name, so its messages appear under that
			// logger, not one named for this class.
			ExtractFingerprintDictionary.logger = Logger.getLogger(ClassLiteral<Fingerprinter>.Value.getName());
		}
	}
}
