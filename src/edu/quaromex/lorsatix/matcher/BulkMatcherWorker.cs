/*
 * Scores the fingerprint at index start against itself and every later fingerprint in a shared
 * list, returning ("anchorName|otherName", score) pairs. The constructor builds the matcher by
 * name through ObjectBuilder. call uses sdhash inputs when the matcher's toString equals
 * "sdhashfingerprintmatcher" ignoring case, and the plain fingerprint inputs otherwise. The bridge
 * methods let an executor invoke call through the untyped Callable.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using java.io;
using java.lang;
using java.util;
using java.util.concurrent;
using edu.quaromex.lorsatix.fingerprinter;
using edu.quaromex.lorsatix.utility;
using IKVM.Attributes;
using IKVM.Runtime;

namespace edu.quaromex.lorsatix.matcher
{
	[Implements(new string[]
	{
		"java.util.concurrent.Callable"
	})]
	[Signature("Ljava/lang/Object;Ljava/util/concurrent/Callable<Ljava/util/List<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;>;")]
	public class BulkMatcherWorker : Object, Callable
	{
		// This is both the anchor index and the first index compared, so the anchor is always
		// scored against itself.
		private int start;

		private FingerprintMatcher matcher;

		[Signature("Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;")]
		private List fingerprints;

		private bool update;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/lang/Integer;Ljava/lang/String;Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)V")]
		[LineNumberTable(new byte[]
		{
			159,
			167,
			136,
			113,
			108,
			135,
			103
		})]
		public BulkMatcherWorker(Integer start, string matcher, List fingerprints)
		{
			this.matcher = (FingerprintMatcher)ObjectBuilder.buildObject(matcher);
			this.start = start.intValue();
			this.fingerprints = fingerprints;
			this.update = false;
		}

		public virtual void updateOutput()
		{
			this.update = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("()Ljava/util/List<Ledu/quaromex/lorsatix/utility/Pair<Ljava/lang/String;Ljava/lang/Integer;>;>;")]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[LineNumberTable(new byte[]
		{
			159,
			186,
			166,
			216,
			151,
			146,
			151,
			219,
			249,
			71,
			223,
			48,
			255,
			30,
			39,
			233,
			92
		})]
		public virtual List call()
		{
			ArrayList scores = new ArrayList();
			// With start 1 and 4 fingerprints, this compares 1–1, 1–2 and 1–3, giving 3 pairs; a
			// start at or past the size gives an empty list.
			for (int i = this.start; i < this.fingerprints.size(); i++)
			{
				Fingerprint anchor = (Fingerprint)this.fingerprints.get(this.start);
				Fingerprint other = (Fingerprint)this.fingerprints.get(i);
				int score;
				// The choice depends on the matcher's toString result, not on its type.
				if (String.instancehelper_equalsIgnoreCase(Object.instancehelper_toString(this.matcher), "sdhashfingerprintmatcher"))
				{
					score = this.matcher.getScore(anchor.getSdhash(), other.getSdhash());
				}
				else
				{
					score = this.matcher.getScore(anchor.getFingerprint(), other.getFingerprint());
				}
				// Printed only when updateOutput asked for it.
				if (this.update)
				{
					java.lang.System.@out.println(new StringBuilder().append("[] ").append(anchor.getFileName()).append("|").append(other.getFileName()).append("|").append(score).toString());
				}
				// The key joins the anchor's and the other's file names with "|", which is also
				// the format the results map stores.
				scores.add(new Pair(new StringBuilder().append(anchor.getFileName()).append("|").append(other.getFileName()).toString(), Integer.valueOf(score)));
			}
			return scores;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Throws(new string[]
		{
			"java.lang.Exception"
		})]
		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(17)]
		public virtual object callBridge()
		{
			return call();
		}

		// Callable.call goes through callBridge to the typed call, so an executor gets the scores
		// list as an object.
		[HideFromJava]
		object Callable.call()
		{
			return this.callBridge();
		}
	}
}
