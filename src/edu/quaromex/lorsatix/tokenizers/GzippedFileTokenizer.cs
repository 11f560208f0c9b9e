/*
 * Reads a gzip-compressed file as UTF-8 text and splits it into Token objects that carry character
 * start and end offsets. tokenize first checks the filename for ".gz" and then calls readFile,
 * which decompresses the file while scanning it one character at a time. In "lines" mode only line
 * feed, carriage return and form feed end a token; in any other mode any whitespace does. The
 * resulting list replaces the contents of the inherited tokenVectorMap under the key "null" and is
 * also returned; after an IOException the handler is called and null is returned.
 */
namespace edu.quaromex.lorsatix.tokenizers
{
	using global::IKVM.Attributes;
	using global::java.io;
	using global::java.lang;
	using global::java.util;
	using global::java.util.logging;
	using global::java.util.zip;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.Serialization;

	[global::System.Serializable]
	public class GzippedFileTokenizer : FileTokenizer
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger logger;
		private const long serialVersionUID = -1100868800293796306L;

		static GzippedFileTokenizer()
		{
			logger = Logger.getLogger("edu.quaromex.lorsatix.tokenizers.GzippedFileTokenizer");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		[LineNumberTable(new byte[]
		{
			19, 162, 187, 139, 98, 130, 110, 107, 108, 106, 111, 117, 114, 115, 122, 130, 
			106, 147, 106, 175, 105, 115, 122, 130, 106, 147, 106, 207, 102, 115, 154, 115, 
			255, 30, 71, 99, 218, 2, 98, 103, 245, 59, 99, 218, 2, 98, 103, 239, 
			53, 255, 6, 70, 99, 218, 2, 98, 103, 248, 54, 255, 6, 69, 99, 218, 
			2, 98, 103, 249, 59, 99, 218, 2, 98, 103, 233, 55, 98, 171, 99, 218, 
			2, 98, 103, 227, 59, 99, 218, 2, 98, 135, 98
		})]
		protected internal override List readFile(string filename)
		{

			BufferedReader bufferedReader = null;
			List result = null;
			try
			{
				try
				{
					// The decoding runs in layers: file bytes, then gzip inflation, then UTF-8
					// characters, with a buffer so the single-character reads below stay cheap.
					bufferedReader = new BufferedReader(new InputStreamReader(new GZIPInputStream(new FileInputStream(filename)), "UTF-8"));

					StringBuilder stringBuilder = new StringBuilder("");
					// Both counters are offsets into the decompressed text in characters, not
					// bytes; Character.charCount is 1 for every value read() returns, so each step
					// adds exactly 1.
					int tokenStart = 0;
					int position = 0;
					// Holding the map's lock from clear to put means code that synchronizes on the
					// map never sees it empty partway through a read.
					lock (tokenVectorMap)
					{
						tokenVectorMap.clear();
						List vector = Collections.synchronizedList(new Vector());
						lock (vector)
						{
							while (true)
							{
								int character = bufferedReader.read();
								if (character == -1)
								{
									break;
								}

								// The mode is compared ignoring case on every character, so
								// "LINES" also selects line mode.
								if (String.instancehelper_equalsIgnoreCase(mode_, "lines"))
								{
									// A CRLF pair leaves an empty buffer at the second character,
									// and the trim check below drops it, so no empty token
									// appears.
									if (10 == character || 13 == character || 12 == character)
									{
										// Tokens are trimmed but their offsets are not, so in
										// lines mode the line "  a b " gives token "a b" with
										// start 0 and end 6.
										if (String.instancehelper_length(String.instancehelper_trim(stringBuilder.toString())) > 0)
										{
											vector.add(new edu.quaromex.lorsatix.utility.Token(String.instancehelper_trim(stringBuilder.toString()), tokenStart, position));
										}

										// The next token starts after every separator, so for "ab
										// cd" the tokens are (ab,0,2) and (cd,3,5).
										position += Character.charCount(character);
										tokenStart = position;
										stringBuilder.delete(0, stringBuilder.length());
									}
									else
									{
										stringBuilder.append((char)character);
										position += Character.charCount(character);
									}
								}
								else if (Character.isWhitespace(character))
								{
									// Runs of whitespace yield no empty tokens, because the buffer
									// is empty after the first separator and fails this check.
									if (String.instancehelper_length(String.instancehelper_trim(stringBuilder.toString())) > 0)
									{
										vector.add(new edu.quaromex.lorsatix.utility.Token(String.instancehelper_trim(stringBuilder.toString()), tokenStart, position));
									}

									position += Character.charCount(character);
									tokenStart = position;
									stringBuilder.delete(0, stringBuilder.length());
								}
								else
								{
									stringBuilder.append((char)character);
									position += Character.charCount(character);
								}
							}

							bufferedReader.close();
							// The last token has no separator after it, so it is flushed here once
							// input ends.
							if (String.instancehelper_length(String.instancehelper_trim(stringBuilder.toString())) > 0)
							{
								vector.add(new edu.quaromex.lorsatix.utility.Token(String.instancehelper_trim(stringBuilder.toString()), tokenStart, position));
							}

							// The list is stored under the string key "null", and
							// OutsideInFileTokenizer reads it back from that key.
							tokenVectorMap.put("null", vector);
							result = vector;
						}
					}
				}
				catch (IOException ex)
				{
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(ex);
				}
			}
			finally
			{
				// The close in finally covers paths where an exception left the reader open; an
				// error from close goes to the same handler.
				try
				{
					if (bufferedReader != null)
					{
						bufferedReader.close();
					}
				}
				catch (IOException exception)
				{
					edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(exception);
				}
			}

			return result;
		}

		[LineNumberTable(new byte[]
		{
			159, 175, 104, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GzippedFileTokenizer()
		{
			// With the default "tokens" mode, any whitespace splits tokens.
			mode_ = "tokens";
		}

		[LineNumberTable(new byte[]
		{
			159, 186, 104, 108
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GzippedFileTokenizer(string mode)
		{
			// Only surrounding spaces are removed; any value other than "lines", ignoring case,
			// behaves as whitespace splitting.
			mode_ = String.instancehelper_trim(mode);
		}

		[LineNumberTable(new byte[]
		{
			3, 125, 159, 15, 153, 159, 15, 130
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		public override List tokenize(string filename)
		{
			// This is a substring test, so "a.gz.txt" passes and "a.GZ" fails; on failure the
			// message is printed, logged and passed to the handler, and null is returned without
			// opening the file.
			if (!String.instancehelper_contains(filename, ".gz"))
			{
				System.err.println("GzippedFileTokenize: Given filename (" + filename + ") does not contain gzip file extension");
				logger.log(Level.INFO, "tokenize", "Given filename does not contain gzip file extension");
				edu.quaromex.lorsatix.utility.ExceptionHandler.handleException(new Exception("GzippedFileTokenizer: Given filename (" + filename + ") does not contain gzip file extension"));
				return null;
			}

			return readFile(filename);
		}

		[HideFromJava]
		protected GzippedFileTokenizer(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
