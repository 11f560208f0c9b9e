using System;
using edu.quaromex.lorsatix.utility;
using java.io;
using java.lang;
using java.util;
using java.util.zip;

namespace edu.quaromex.lorsatix.tokenizers
{
	/// <summary>
	/// Splits input into whitespace-delimited tokens. Each token records start and end offsets
	/// counted in characters consumed, as given by Character.charCount.
	/// </summary>
	[Serializable]
	public class ParseTokenizers : FileTokenizer
	{
		private StringBuilder token_;

		private string fileName_;

		private int byte_start_;

		private int byte_end_;

		internal List tokenVector;

		private bool isGz;

		public ParseTokenizers(string fileName)
		{
			this.token_ = new StringBuilder("");
			this.byte_start_ = 0;
			this.byte_end_ = 0;
			this.tokenVector = Collections.synchronizedList(new Vector());
			this.fileName_ = fileName;
			// The suffix match is ordinal and case-sensitive, so a name ending in ".GZ" is read as
			// plain text.
			this.isGz = fileName.EndsWith(".gz", StringComparison.Ordinal);
		}

		public virtual List readString()
		{
			char[] characters = this.fileName_.ToCharArray();
			int i = 0;
			while (i < characters.Length)
			{
				this.createTokens(characters[i]);
				i++;
			}
			this.addCurrentToken();
			this.tokenVectorMap.put("null", this.tokenVector);
			return this.tokenVector;
		}

		/// <summary>
		/// Whitespace closes the current token and other characters are appended to it. Example:
		/// "ab cd " yields "ab" with offsets (0,2) and "cd" with offsets (3,5).
		/// </summary>
		public virtual void createTokens(int character_)
		{
			if (this.isWhitespace(character_))
			{
				this.addCurrentToken();
				// Whitespace still advances the end offset, so later offsets stay aligned with
				// their position in the input; the next token starts after it.
				this.byte_end_ += Character.charCount(character_);
				this.byte_start_ = this.byte_end_;
				this.token_.delete(0, this.token_.length());
			}
			else
			{
				this.token_.append((char)character_);
				this.byte_end_ += Character.charCount(character_);
			}
		}

		/// <summary>
		/// Adds the text gathered since the last whitespace, if any, as a token; called when
		/// whitespace closes it and once more at the end of the input.
		/// </summary>
		private void addCurrentToken()
		{
			if (this.token_.toString().Trim().Length > 0)
			{
				this.tokenVector.add(new Token(this.token_.toString().Trim(), this.byte_start_, this.byte_end_));
			}
		}

		internal virtual bool isWhitespace(int character)
		{
			return 10 == character || 13 == character || 12 == character || Character.isWhitespace(character);
		}

		public virtual void splitLines()
		{
			this.mode_ = "lines";
		}

		public virtual List readFile()
		{
			FileInputStream fileInputStream = new FileInputStream(this.fileName_);
			try
			{
				GZIPInputStream gzipInputStream = null;
				InputStreamReader inputReader;
				if (this.isGz)
				{
					gzipInputStream = new GZIPInputStream(fileInputStream);
					inputReader = new InputStreamReader(gzipInputStream, "UTF-8");
				}
				else
				{
					inputReader = new InputStreamReader(fileInputStream, "UTF-8");
				}
				BufferedReader bufferedReader = new BufferedReader(inputReader);
				try
				{
					// Holding the map lock keeps other users from seeing it cleared before the
					// list is stored again.
					lock (this.tokenVectorMap)
					{
						this.tokenVectorMap.clear();
						for (;;)
						{
							int character = bufferedReader.read();
							if (character == -1)
							{
								break;
							}
							this.createTokens(character);
						}
						this.addCurrentToken();
						this.tokenVectorMap.put("null", this.tokenVector);
					}
				}
				finally
				{
					bufferedReader.close();
				}
				if (gzipInputStream != null)
				{
					gzipInputStream.close();
				}
				inputReader.close();
				return this.tokenVector;
			}
			finally
			{
				// The file stream is closed here even if building the gzip or UTF-8 reader throws.
				fileInputStream.close();
			}
		}
	}
}
