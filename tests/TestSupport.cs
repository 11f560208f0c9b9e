/*
 * Repo walks up from the test binaries to the folder holding sdtext.sln and makes it the working
 * directory. It also puts stubs/bin first on PATH and creates a per-run temp folder that is
 * deleted at process exit. Run executes a program in-process with Console.Out captured, and Exec
 * starts the built program as a child process. Corpus writes five documents on first use, then
 * builds the dictionary and three fingerprints by running the programs themselves. All test
 * classes reach these helpers through static imports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;

namespace sdtext.Tests
{
	/// <summary>The repo root as working directory, stubs/bin on PATH, temp folders and the built program.</summary>
	internal static class Repo
	{
		/// <summary>
		/// Root is set once by the static constructor, and tests that change directory restore it.
		/// </summary>
		internal static readonly string Root;
		/// <summary>
		/// The GUID gives each test run its own folder under the system temp path.
		/// </summary>
		private static readonly string temp = Path.Combine(Path.GetTempPath(), "sdtext-tests-" + Guid.NewGuid().ToString("N"));

		static Repo()
		{
			string dir = AppContext.BaseDirectory;
			// GetDirectoryName returns null above the filesystem root, which ends the loop, and
			// then the next line throws.
			while (dir != null && !File.Exists(Path.Combine(dir, "sdtext.sln")))
				dir = Path.GetDirectoryName(dir);
			Root = dir ?? throw new InvalidOperationException("sdtext.sln not found above " + AppContext.BaseDirectory);
			Environment.CurrentDirectory = Root;
			// stubs/bin is placed ahead of the existing PATH, so its programs are found before any
			// others with the same name.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			// Only IOException is caught, so a folder still in use at exit does not turn a
			// finished run into a failure.
			AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { Directory.Delete(temp, true); } catch (IOException) { } };
		}

		/// <summary>
		/// The method is empty on purpose: calling it makes the static constructor run before a
		/// test relies on Root, the working directory or PATH.
		/// </summary>
		internal static void Init() { }

		internal static string NewDir(string name)
		{
			// The six hex characters keep repeated names apart. The bread fingerprint test calls
			// NewDir("bv") twice and gets two folders.
			string dir = Path.Combine(temp, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Runs a program through ApiTest as the start does and returns what it printed.</summary>
		internal static string Run(params string[] args)
		{
			Init();
			TextWriter saved = Console.Out;
			StringWriter captured = new StringWriter();
			Console.SetOut(captured);
			try
			{
				// The program runs on a task so that one that hangs fails the test after 60
				// seconds instead of blocking the whole run.
				Task run = Task.Run(() => new ApiTest(args).runTest());
				if (!run.Wait(TimeSpan.FromSeconds(60)))
					throw new TimeoutException("sdtext " + string.Join(" ", args) + " did not finish");
			}
			catch (AggregateException e)
			{
				// Wait wraps failures in AggregateException. Rethrowing the inner exception with
				// its stack lets tests assert on the program's own exception type.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			finally
			{
				Console.SetOut(saved);
			}
			return captured.ToString();
		}

		/// <summary>Starts the built program in the repo root, for runs that end the process.</summary>
		internal static (int exit, string stdout, string stderr) Exec(params string[] args)
		{
			string bin = Path.Combine(Root, "src", "bin", "Debug", "net10.0");
			string apphost = Path.Combine(bin, OperatingSystem.IsWindows() ? "sdtext.exe" : "sdtext");
			// The native apphost is used when it was built, and otherwise sdtext.dll is run
			// through dotnet.
			ProcessStartInfo start = File.Exists(apphost) ? new ProcessStartInfo(apphost) : new ProcessStartInfo("dotnet", Path.Combine(bin, "sdtext.dll"));
			foreach (string arg in args) start.ArgumentList.Add(arg);
			start.WorkingDirectory = Root;
			start.RedirectStandardOutput = start.RedirectStandardError = true;
			using Process p = Process.Start(start);
			// Standard error is read asynchronously while standard output is read to the end, so
			// neither pipe can fill up and stall the child.
			Task<string> err = p.StandardError.ReadToEndAsync();
			string output = p.StandardOutput.ReadToEnd();
			// On a timeout the child is killed, so it does not outlive the test.
			if (!p.WaitForExit(60000)) { p.Kill(); throw new TimeoutException("sdtext did not end"); }
			return (p.ExitCode, output, err.Result);
		}
	}

	/// <summary>
	/// Small documents made by the tests: two related ones about rivers (the second a revision of the
	/// first), and unrelated ones; a dictionary and fingerprints of them, made once through the programs.
	/// </summary>
	internal static class Corpus
	{
		internal const string Rivers = "Rivers shape the land they cross. Over thousands of years a river carves a valley,\ncarries sand and gravel downstream, and builds wide plains where it slows near the sea.\nFloods spread fine silt over the fields, which is why farmers settle close to rivers.\nBefore railways, boats carried grain, timber and stone along the larger rivers,\nand towns grew where a bridge could be built or goods moved from one boat to another.\nToday engineers measure the height of the water at gauging stations every few minutes.\n";
		/// <summary>
		/// The revision changes a few words of the first text (wide, close, boats, measure, every
		/// few minutes), so the two must score high but below 100.
		/// </summary>
		internal const string RiversRevised = "Rivers shape the land they cross. Over thousands of years a river carves a valley,\ncarries sand and gravel downstream, and builds plains where it slows near the sea.\nFloods spread fine silt over the fields, which is why farmers settle near rivers.\nBefore railways, barges carried grain, timber and stone along the larger rivers,\nand towns grew where a bridge could be built or goods moved from one boat to another.\nToday engineers record the height of the water at gauging stations every hour.\n";
		internal const string Bread = "Bread begins with flour, water, salt and yeast. The baker mixes the dough,\nkneads it until it stretches without tearing, and leaves it to rise in a warm kitchen.\nShaped loaves bake in a hot oven until the crust turns brown and crackles as it cools.\nSourdough uses a starter of wild yeast kept alive for years with fresh flour.\n";
		internal const string Telescopes = "Telescopes gather faint light from distant stars and galaxies. A mirror or lens\nfocuses that light onto a camera, and astronomers study its colours to learn what\nthe stars are made of. Mountain observatories sit above clouds and city glow,\nwhile orbiting instruments escape the blurring of the atmosphere entirely.\n";
		internal const string Gardens = "Gardeners prepare beds in early spring, digging compost into the soil and sowing\npeas, beans and lettuce in tidy rows. Roses need pruning, tomatoes need stakes,\nand every plot needs weeding through the summer. Autumn brings apples and pumpkins,\nand the tools are cleaned and stored before frost.\n";

		private static string dir;
		/// <summary>
		/// The corpus is built on first access and then reused by every test.
		/// </summary>
		internal static string Dir => dir ?? Make();
		internal static string Docs => Path.Combine(Dir, "docs");
		internal static string Dict => Path.Combine(Dir, "dict.xml");
		internal static string Fps => Path.Combine(Dir, "fps");
		internal static string Doc(string name) => Path.Combine(Docs, name + ".txt");
		internal static string Fp(string name) => Path.Combine(Fps, name + ".xml");

		/// <summary>
		/// The order matches the texts array in WriteDocs, which pairs each name with its text by
		/// index.
		/// </summary>
		internal static string[] Names = { "rivers", "rivers_revised", "bread", "telescopes", "gardens" };

		internal static void WriteDocs(string folder, int count)
		{
			string[] texts = { Rivers, RiversRevised, Bread, Telescopes, Gardens };
			Directory.CreateDirectory(folder);
			for (int i = 0; i < count; i++)
				File.WriteAllText(Path.Combine(folder, Names[i % Names.Length] + (i < Names.Length ? "" : "_" + i) + ".txt"), texts[i % texts.Length]);
		}

		private static string Make()
		{
			string d = Repo.NewDir("corpus");
			WriteDocs(Path.Combine(d, "docs"), Names.Length);
			// The dictionary and fingerprints come from the programs under test, so a broken
			// program also breaks every test that uses Corpus.
			Repo.Run("CreateDictionary", "-p", Path.Combine(d, "docs"), "-d", Path.Combine(d, "dict.xml"));
			Directory.CreateDirectory(Path.Combine(d, "fps"));
			// Only these three documents get fingerprints, which is why ExperimentN2 expects 3 + 3
			// = 6 pairs.
			foreach (string name in new[] { "rivers", "rivers_revised", "bread" })
				Repo.Run("BitVectorFingerprinter", "-i", Path.Combine(d, "docs", name + ".txt"), "-d", Path.Combine(d, "dict.xml"), "-o", Path.Combine(d, "fps", name + ".xml"));
			// dir is assigned only at the end, so a failure part-way leaves it null and the next
			// access builds the corpus again.
			return dir = d;
		}
	}
}
