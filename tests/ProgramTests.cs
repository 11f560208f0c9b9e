using System.IO;
using Xunit;

namespace sdtext.Tests
{
	[Collection("console")]
	public class ProgramTests
	{
		/// <summary>Runs a program through ApiTest as the start does and returns what it printed.</summary>
		internal static string Run(params string[] args)
		{
			TextWriter saved = System.Console.Out;
			StringWriter captured = new StringWriter();
			System.Console.SetOut(captured);
			try
			{
				new ApiTest(args).runTest();
			}
			finally
			{
				System.Console.SetOut(saved);
			}
			return captured.ToString();
		}

		[Fact]
		public void HelpListsEveryProgram()
		{
			string help = Run();
			Assert.Contains("Usage:", help);
			Assert.Contains("ExperimentN2", help);
			Assert.Equal(help, Run("Help"));
		}
	}
}
