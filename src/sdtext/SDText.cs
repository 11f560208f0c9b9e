namespace sdtext
{
	/// <summary>
	/// The program's start: sdtext PROGRAM [OPTION]...
	/// </summary>
	public static class SDText
	{
		public static void Main(string[] args)
		{
			new ApiTest(args).runTest();
		}
	}
}
