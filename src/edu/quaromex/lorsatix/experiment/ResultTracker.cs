using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.experiment
{
	/// <summary>
	/// The one tracker of a run: it starts Global.fileNameExperimentTracker afresh and appends each
	/// trial's result line to it as the trial ends, so a running experiment can be followed.
	/// </summary>
	public sealed class ResultTracker : java.lang.Object
	{
		private static ResultTracker tracker;

		private ResultTracker()
		{
			write(null, false);
		}

		public static ResultTracker getResult()
		{
			lock (typeof(ResultTracker))
			{
				return tracker ?? (tracker = new ResultTracker());
			}
		}

		public void log(ExperimentResults results)
		{
			write(results.toString(), true);
		}

		/// <summary>Appends the line (none when null), or starts the file afresh when append is false.</summary>
		private void write(string line, bool append)
		{
			lock (this)
			{
				try
				{
					java.io.BufferedWriter writer = new java.io.BufferedWriter(new java.io.FileWriter(Global.fileNameExperimentTracker, append));
					try
					{
						if (line != null)
						{
							writer.write(line);
							writer.newLine();
						}
					}
					finally
					{
						writer.close();
					}
				}
				catch (java.io.IOException ex)
				{
					ex.printStackTrace();
				}
			}
		}
	}
}
