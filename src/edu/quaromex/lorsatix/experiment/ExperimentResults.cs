using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.experiment
{
	/// <summary>
	/// The outcome of one trial: its parameters, the worker that ran it, the dictionary size, each
	/// scored file's score (index in scoring order, score) and their average.
	/// </summary>
	public class ExperimentResults : java.lang.Object
	{
		private readonly TrialParameters parameters;
		private readonly java.util.List aggregateScores = new java.util.ArrayList();
		private string threadName;
		private int dictionarySize;
		private int matcherScore;

		internal ExperimentResults(TrialParameters parameters)
		{
			this.parameters = parameters;
		}

		public virtual void setThreadName(string threadName) { this.threadName = threadName; }

		public virtual void setDictionarySize(int dictionarySize) { this.dictionarySize = dictionarySize; }

		public virtual void setAggregateScores(java.lang.Integer score)
		{
			aggregateScores.add(new Pair(java.lang.Integer.valueOf(aggregateScores.size()), score));
		}

		/// <summary>A copy, so callers that merge lists leave this result's scores as they are.</summary>
		public virtual java.util.List getAggregateListScores() { return new java.util.ArrayList(aggregateScores); }

		public virtual void setMatcherScore(int matcherScore) { this.matcherScore = matcherScore; }

		public virtual int getAverageMatcherScore() { return matcherScore; }

		public virtual string getMangler() { return parameters.getMangler(); }

		public virtual Pair getIdfRange() { return parameters.getIDFRange(); }

		public virtual void printAggregateScores()
		{
			java.lang.StringBuilder scores = new java.lang.StringBuilder("[scores]");
			for (java.util.Iterator iterator = aggregateScores.iterator(); iterator.hasNext();)
			{
				Pair score = (Pair)iterator.next();
				scores.append(" ").append(score.getA()).append(":").append(score.getB());
			}
			java.lang.System.@out.println(toString());
			java.lang.System.@out.println(scores.toString());
		}

		/// <summary>One line: worker, trial number, fingerprinter, matcher, mangler, splitter, IDF range, dictionary size, files scored and average score.</summary>
		public override string toString()
		{
			return java.lang.String.format("%s | trial %d | %s | %s | %s | %s | idf %s-%s | dictionary %d | files %d | average %d", new object[] {
				threadName, parameters.getExperimentID(), parameters.getFingerprinterName(), parameters.getMatcherName(), getMangler(), parameters.getSplitter(),
				getIdfRange().getA(), getIdfRange().getB(), java.lang.Integer.valueOf(dictionarySize), java.lang.Integer.valueOf(aggregateScores.size()), java.lang.Integer.valueOf(matcherScore) });
		}
	}
}
