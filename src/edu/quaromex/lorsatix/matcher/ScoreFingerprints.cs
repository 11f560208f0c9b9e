/*
 * Loads two fingerprint XML files and reports how they compare, using a matcher built from a class
 * name. The constructor builds the matcher through ObjectBuilder, then reads each file with JDOM,
 * taking the trimmed base64Fingerprint child text and the root's fingerprinter attribute. The
 * first file's fingerprinter name is remembered and the second file's name is checked against it,
 * so the two reads depend on fingerprinter being cleared first. printMatch and getMatch produce
 * the same text: a boolean match for the hash or exact matcher, and a numeric score for any other
 * matcher.
 */
using edu.quaromex.lorsatix.utility;
using System;

namespace edu.quaromex.lorsatix.matcher
{
	public class ScoreFingerprints : global::java.lang.Object
	{
		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string fingerprint1;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private string fingerprint2;

		/// <summary>
		/// Not final: it starts null, is set by the first fingerprint read, and later reads only
		/// compare against it.
		/// </summary>
		private string fingerprinter;

		[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Final)]
		private global::edu.quaromex.lorsatix.matcher.FingerprintMatcher matcher;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			0, 103, 102, 136, 103, 150, 127, 21, 98, 135
		})]
		private string getFingerprint(string fileName)
		{
			try
			{
				global::java.io.File file = new global::java.io.File(fileName);
				global::org.jdom.input.SAXBuilder saxBuilder = new global::org.jdom.input.SAXBuilder();
				global::org.jdom.Document document = saxBuilder.build(file);
				global::org.jdom.Element rootElement = document.getRootElement();
				// The fingerprinter name is recorded before the fingerprint text is taken, so the
				// consistency check runs for every file that parses.
				setFingerprinter(global::java.lang.String.instancehelper_trim(rootElement.getAttributeValue("fingerprinter")));
				return rootElement.getChildTextTrim("base64Fingerprint");
			}
			catch (global::org.jdom.JDOMException ex)
			{
				global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
			}
			catch (global::java.io.IOException ex2)
			{
				global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex2);
			}
			// Reached only when parsing or reading fails and the exception has been passed to
			// ExceptionHandler, so the constructor stores null for that file.
			return null;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			21, 104, 105, 110, 255, 48, 69
		})]
		private void setFingerprinter(string fingerprinter)
		{
			if (this.fingerprinter == null)
			{
				this.fingerprinter = fingerprinter;
			}
			else if (!global::java.lang.String.instancehelper_equals(this.fingerprinter, fingerprinter))
			{
				// A mismatch is passed to ExceptionHandler instead of being thrown here, and the
				// first name stays recorded; files made by A and then B produce the text "(A and
				// B)".
				global::edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new global::java.lang.Exception(new global::java.lang.StringBuilder().append("ScoreFingerprints: Fingerprints use different fingerprinters (").append(this.fingerprinter).append(" and ")
					.append(fingerprinter)
					.append("). This causes incorrect results comparing the two fingerprints.")
					.toString()));
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			159, 177, 104, 103, 113, 109, 109
		})]
		public ScoreFingerprints(string matcher, string fpFile1, string fpFile2)
		{
			// Cleared before either file is read, so the first getFingerprint call records its
			// fingerprinter and the second call is compared against it.
			fingerprinter = null;
			// The cast requires the built object to be a FingerprintMatcher or a subclass;
			// otherwise the cast throws InvalidCastException.
			this.matcher = (global::edu.quaromex.lorsatix.matcher.FingerprintMatcher)global::edu.quaromex.lorsatix.utility.ObjectBuilder.buildObject(matcher);
			fingerprint1 = getFingerprint(fpFile1);
			fingerprint2 = getFingerprint(fpFile2);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			35, 145, 122, 159, 35, 159, 35
		})]
		public virtual void printMatch()
		{
			string matcherName = global::java.lang.Object.instancehelper_getClass(matcher).getSimpleName();
			// The choice depends only on the simple class name, so a subclass of either matcher
			// with a different name takes the score path.
			if (global::java.lang.String.instancehelper_equals(matcherName, "HashFingerprintMatcher") || global::java.lang.String.instancehelper_equals(matcherName, "ExactFingerprintMatcher"))
			{
				global::java.lang.System.@out.println((object)new global::java.lang.StringBuilder().append(matcherName).append(" match = ").append(matcher.match(fingerprint1, fingerprint2))
					.toString());
				return;
			}
			// Every other matcher gets a score from getScoreXML, which Base64-decodes both strings
			// and calls getScore(byte[], byte[]).
			global::java.lang.System.@out.println((object)new global::java.lang.StringBuilder().append(matcherName).append(" score = ").append(matcher.getScoreXML(fingerprint1, fingerprint2))
				.toString());
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			51, 145, 122, 159, 26, 159, 24
		})]
		public virtual string getMatch()
		{
			string text = global::java.lang.Object.instancehelper_getClass(matcher).getSimpleName();
			// Makes the same choice as printMatch but returns the text instead of printing it, for
			// example "ExactFingerprintMatcher match = true" or "<name> score = 42".
			text = ((!global::java.lang.String.instancehelper_equals(text, "HashFingerprintMatcher") && !global::java.lang.String.instancehelper_equals(text, "ExactFingerprintMatcher")) ? new global::java.lang.StringBuilder().append(text).append(" score = ").append(matcher.getScoreXML(fingerprint1, fingerprint2))
				.toString() : new global::java.lang.StringBuilder().append(text).append(" match = ").append(matcher.match(fingerprint1, fingerprint2))
				.toString());
			return text;
		}
	}
}
