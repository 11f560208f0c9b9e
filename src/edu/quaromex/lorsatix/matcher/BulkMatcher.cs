/*
 * Runs a named fingerprint matcher over a list of fingerprints on a thread pool and collects the
 * scores. Both compareAllFingerprints overloads build BulkMatcherWorker tasks through
 * initComparisons and run them with invokeAll. They append each task's (name pair, score) list to
 * newResults and file the names by score in the caller's results map through putScores.
 * cmpFingToDirectory instead scores one fingerprint against a list on the calling thread.
 * updateStdOut must be called before a compare for the workers to print each score.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.concurrent;
using java.util.concurrent.atomic;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.utility;
using org.slf4j;
using IKVM.Attributes;
using IKVM.Runtime;

namespace edu.quaromex.lorsatix.matcher
{
	public class BulkMatcher : Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string matcherName;

		/// <summary>
		/// Set to 0 in the constructor and only read by the constructor's log line.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int minScore;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private int maxThread;

		/// <summary>
		/// Read only when workers are built, so it affects only the workers created after
		/// updateStdOut.
		/// </summary>
		private bool update;

		/// <summary>
		/// Indexed by score from 0 through Global.MAX_SCORE inclusive, and each slot is a
		/// synchronized list created in the constructor.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/List<Ljava/util/List<Ledu/quaromex/lorsatix/utility/Pair<Ledu/quaromex/lorsatix/utility/Token;Ledu/quaromex/lorsatix/utility/Token;>;>;>;")]
		private List internalResults;

		/// <summary>
		/// The caller's map, which maps a score to the "name|name" strings that got it; putScores
		/// locks on it while filling it.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/SortedMap<Ljava/lang/Integer;Ljava/util/List<Ljava/lang/String;>;>;")]
		private SortedMap results;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		[Signature("Ljava/util/concurrent/LinkedBlockingQueue<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/Integer;Ljava/lang/Integer;>;>;")]
		private LinkedBlockingQueue matchingQueue;

		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private AtomicInteger finishedThreads;

		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Logger logger;

		/// <summary>
		/// Nothing clears this list, so it grows across calls; compare calls return this same list
		/// rather than a copy.
		/// </summary>
		[Signature("Ljava/util/ArrayList<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
		internal ArrayList newResults;

		/// <summary>
		/// Makes one worker per index, and worker i scores fingerprint i against itself and every
		/// later one; 3 fingerprints give 3 workers and 3+2+1 = 6 scores, covering each unordered
		/// pair once plus each self-match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)Ljava/util/ArrayList<Ledu/quaromex/lorsatix/matcher/BulkMatcherWorker;>;")]
		[LineNumberTable(new byte[]
		{
			111,
			134,
			139,
			147,
			104,
			166,
			232,
			56,
			230,
			75
		})]
		private ArrayList initComparisons(List fingerprints)
		{
			ArrayList comparisons = new ArrayList();
			for (int i = 0; i < fingerprints.size(); i++)
			{
				BulkMatcherWorker worker = new BulkMatcherWorker(Integer.valueOf(i), this.matcherName, fingerprints);
				if (this.update)
				{
					worker.updateOutput();
				}
				comparisons.add(worker);
			}
			return comparisons;
		}

		/// <summary>
		/// Makes a single worker starting at index 0, so fing is scored against itself and against
		/// every list entry; a list of 4 gives 5 scores, all computed on one pool thread.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)Ljava/util/ArrayList<Ledu/quaromex/lorsatix/matcher/BulkMatcherWorker;>;")]
		[LineNumberTable(new byte[]
		{
			92,
			134,
			137,
			147,
			104,
			166,
			168
		})]
		private ArrayList initComparisons(Fingerprint fing, List fingerprints)
		{
			ArrayList comparisons = new ArrayList();
			// fing is put before the caller's list, which is left as it is.
			ArrayList withReference = new ArrayList();
			withReference.add(fing);
			withReference.addAll(fingerprints);
			BulkMatcherWorker worker = new BulkMatcherWorker(Integer.valueOf(0), this.matcherName, withReference);
			if (this.update)
			{
				worker.updateOutput();
			}
			comparisons.add(worker);
			return comparisons;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/String;Ljava/util/SortedMap<Ljava/lang/Integer;Ljava/util/List<Ljava/lang/String;>;>;I)V")]
		[LineNumberTable(new byte[]
		{
			159,
			183,
			232,
			45,
			231,
			107,
			235,
			43,
			103,
			103,
			103,
			103,
			139,
			104,
			140,
			103,
			54,
			198,
			140,
			191,
			49
		})]
		public BulkMatcher(string matcherType, SortedMap results, int maxThread)
		{
			this.update = false;
			this.newResults = new ArrayList();
			this.matcherName = matcherType;
			this.results = results;
			this.minScore = 0;
			this.maxThread = maxThread;
			this.matchingQueue = new LinkedBlockingQueue();
			this.internalResults = Collections.synchronizedList(new ArrayList(Global.MAX_SCORE));
			// The bound is inclusive, so MAX_SCORE + 1 lists are added. Calling add(i, ...) with i
			// equal to the current size appends, which keeps slot i for score i.
			for (int i = 0; i <= Global.MAX_SCORE; i++)
			{
				this.internalResults.add(i, Collections.synchronizedList(new ArrayList()));
			}
			this.finishedThreads = new AtomicInteger(0);
			BulkMatcher.logger.info("BulkMatcher  constructor Matcher: " + this.matcherName + " min score: " + this.minScore + " maxThread: " + this.maxThread);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
		[LineNumberTable(new byte[]
		{
			23,
			134,
			134,
			142,
			136,
			136,
			156,
			120,
			223,
			3,
			2,
			98,
			167
		})]
		public virtual List compareAllFingerprints(List fingerprints)
		{
			// A pool of maxThread threads is created per call and shut down once its workers are
			// done.
			ExecutorService executorService = Executors.newFixedThreadPool(this.maxThread);
			ArrayList workers = new ArrayList();
			((List)workers).addAll(this.initComparisons(fingerprints));
			List futures;
			try
			{
				// invokeAll blocks until every task is done and returns the futures in task order,
				// so results are appended in worker order.
				futures = executorService.invokeAll(workers);
				Iterator iterator = futures.iterator();
				while (iterator.hasNext())
				{
					Future future = (Future)iterator.next();
					// get on a completed future returns the same list each time, so the two calls
					// here see identical pairs.
					this.newResults.addAll((Collection)future.get());
					this.putScores((List)future.get());
				}
			}
			catch (InterruptedException ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			catch (ExecutionException ex2)
			{
				Throwable.instancehelper_printStackTrace(ex2);
			}
			// Reached after either caught exception too; the remaining futures are skipped, and
			// the pool is still shut down and the partial newResults returned.
			executorService.shutdown();
			return this.newResults;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)Ljava/util/List<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
		[LineNumberTable(new byte[]
		{
			48,
			134,
			134,
			143,
			136,
			136,
			156,
			120,
			223,
			3,
			2,
			98,
			167
		})]
		public virtual List compareAllFingerprints(Fingerprint fing, List fingerprints)
		{
			// Same flow as the other overload, but with the single worker that starts at the
			// reference fingerprint.
			ExecutorService executorService = Executors.newFixedThreadPool(this.maxThread);
			ArrayList workers = new ArrayList();
			((List)workers).addAll(this.initComparisons(fing, fingerprints));
			List futures;
			try
			{
				futures = executorService.invokeAll(workers);
				Iterator iterator = futures.iterator();
				while (iterator.hasNext())
				{
					Future future = (Future)iterator.next();
					this.newResults.addAll((Collection)future.get());
					this.putScores((List)future.get());
				}
			}
			catch (InterruptedException ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
			catch (ExecutionException ex2)
			{
				Throwable.instancehelper_printStackTrace(ex2);
			}
			executorService.shutdown();
			return this.newResults;
		}

		/// <summary>
		/// Puts each compared name in the results map, under its score.
		/// </summary>
		private void putScores(List pairs)
		{
			Iterator iterator = pairs.iterator();
			while (iterator.hasNext())
			{
				Pair pair = (Pair)iterator.next();
				// The check and the put run under one lock, so two threads sharing the map cannot
				// both create a list for the same score; the pair ("a|b", 42) ends up in the list
				// under key 42.
				lock (this.results)
				{
					if (!this.results.containsKey(pair.getB()))
					{
						this.results.put(pair.getB(), Collections.synchronizedList(new ArrayList()));
					}
					((List)this.results.get(pair.getB())).add(pair.getA());
				}
			}
		}

		/// <summary>
		/// Runs on the calling thread with its own matcher instance and always compares
		/// getFingerprint values, never sdhash ones. Each pair holds only the other fingerprint's
		/// file name, and nothing is added to newResults or the results map.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)Ljava/util/ArrayList<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
		[LineNumberTable(new byte[]
		{
			73,
			159,
			10,
			113,
			166,
			155,
			116,
			153,
			130
		})]
		public virtual ArrayList cmpFingToDirectory(Fingerprint fing, List fingerprints)
		{
			java.lang.System.@out.println("FingerprintSize: " + fingerprints.size());
			FingerprintMatcher fingerprintMatcher = (FingerprintMatcher)ObjectBuilder.buildObject(this.matcherName);
			ArrayList scores = new ArrayList();
			Iterator iterator = fingerprints.iterator();
			while (iterator.hasNext())
			{
				Fingerprint other = (Fingerprint)iterator.next();
				int score = fingerprintMatcher.getScore(fing.getFingerprint(), other.getFingerprint());
				scores.add(new Pair(other.getFileName(), Integer.valueOf(score)));
			}
			return scores;
		}

		/// <summary>
		/// Only workers built after this call print their scores.
		/// </summary>
		public virtual void updateStdOut()
		{
			this.update = true;
		}

		[LineNumberTable(32)]
		static BulkMatcher()
		{
			BulkMatcher.logger = LoggerFactory.getLogger(ClassLiteral<BulkMatcher>.Value);
		}
	}
}
