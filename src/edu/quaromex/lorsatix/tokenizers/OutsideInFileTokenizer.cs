/*
 * Extracts text from a document by running an external extractor program chosen by operating
 * system, then tokenizes that text. readFile copies the extractor's standard output line by line
 * into a temporary UTF-8 file and tokenizes that file with a plain FileTokenizer in the same mode.
 * It then copies the tokens stored under the key "null" into this tokenizer's map and into the
 * returned list. After an IOException the handler is called and null is returned.
 */
namespace edu.quaromex.lorsatix.tokenizers
{
	using global::IKVM.Attributes;
	using global::java.io;
	using global::java.lang;
	using global::java.util;
	using global::System.Runtime.CompilerServices;
	using global::System.Runtime.Serialization;

	[global::System.Serializable]
	public class OutsideInFileTokenizer : FileTokenizer
	{
		private const long serialVersionUID = -7648672098261208008L;

		[LineNumberTable(new byte[]
		{
			159, 164, 104, 107
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OutsideInFileTokenizer()
		{
			mode_ = "tokens";
		}

		[LineNumberTable(new byte[]
		{
			159, 174, 226, 69, 144, 140, 107, 139, 114, 159, 
			3, 191, 30, 179, 108, 171, 135, 101, 159, 20, 137, 142, 137, 184, 
			108, 171, 103, 167, 110, 139, 135, 106, 141, 142, 135, 158, 147, 255, 
			19, 70, 99, 58, 99, 245, 58, 253, 69, 99, 253, 59, 221, 99, 54, 
			99, 234, 60, 161, 99, 168
		})]
		[Signature("(Ljava/lang/String;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override List readFile(string filename)
		{

			File file = null;
			try
			{
				try
				{
					string osName = String.instancehelper_toLowerCase(System.getProperty("os.name"));
					// A null suffix makes createTempFile use the default ".tmp" suffix.
					file = File.createTempFile("outsideInOutput", null);
					string libPath = edu.quaromex.lorsatix.utility.Global.getProperty("libPath");
					string ldLibraryPath = edu.quaromex.lorsatix.utility.Global.getProperty("LD_LIBRARY_PATH");
					OutputStreamWriter outputStreamWriter = new OutputStreamWriter(new FileOutputStream(file), "UTF-8");
					BufferedReader bufferedReader;
					// os.name is lowercased first, so "Windows 10" matches; any other system runs
					// the extractor with LD_LIBRARY_PATH taken from the global properties.
					if (String.instancehelper_contains(osName, "win"))
					{
						InputStream inputStream = new ProcessBuilder(new string[]
						{
						libPath + "/outsideWin/MemoryIO.exe",
						filename
						}).start().getInputStream();
						bufferedReader = new BufferedReader(new InputStreamReader(inputStream, "UTF-8"));
						while (true)
						{
							// readLine drops line terminators, so each line is written back with
							// "\n" and the text becomes LF-separated whatever the extractor
							// emitted.
							string line = bufferedReader.readLine();
							if (line == null)
							{
								break;
							}

							outputStreamWriter.write(line);
							outputStreamWriter.write("\n");
						}

						inputStream.close();
					}
					else
					{
						ProcessBuilder processBuilder = new ProcessBuilder(new string[]
						{
						libPath + "/outsideInExtract",
						filename
						});
						Map environment = processBuilder.environment();
						// Only the child process's environment is changed; this process's
						// environment stays as it was.
						environment.put("LD_LIBRARY_PATH", ldLibraryPath);
						Process process = processBuilder.start();
						bufferedReader = new BufferedReader(new InputStreamReader(process.getInputStream(), "UTF-8"));
						while (true)
						{
							string line = bufferedReader.readLine();
							if (line == null)
							{
								break;
							}

							outputStreamWriter.write(line);
							outputStreamWriter.write("\n");
						}
					}

					outputStreamWriter.close();
					bufferedReader.close();
					lock (tokenVectorMap)
					{
						tokenVectorMap.clear();
						List vector = new Vector();
						lock (vector)
						{
							// Token offsets come from the extracted temporary text, not from
							// positions in the original document.
							FileTokenizer fileTokenizer = new FileTokenizer(mode_);
							fileTokenizer.tokenize(file.getAbsolutePath());
							vector.clear();
							// The tokens are copied into a new list, so the result does not share
							// the FileTokenizer's list.
							vector.addAll((Collection)fileTokenizer.getTokenVectorMap().get("null"));
							tokenVectorMap.put("null", vector);
							return vector;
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
				if (file != null)
				{
					// The temporary file is removed when this method returns.
					file.delete();
				}
			}

			return null;
		}

		[HideFromJava]
		protected OutsideInFileTokenizer(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
