/*
 * Defines a base matcher that holds a minimum score and a pair of Fingerprint objects. Its Base64
 * string entry points decode their inputs with the Xerces Base64 utility and forward them to the
 * byte-array overloads of match and getScore. The base versions of those overloads return false
 * and 0. Results therefore depend on a subclass overriding the byte-array methods, and
 * getMatcherName reports the runtime class, so each subclass reports its own name.
 */
using System;

namespace edu.quaromex.lorsatix.matcher
{
	public class FingerprintMatcher : global::java.lang.Object
	{
		/// <summary>
		/// Threshold set by the one-argument constructor or by setMinimumScore; in this class only
		/// getMinimumScore reads it.
		/// </summary>
		protected internal int minimum_score;

		protected internal int score;

		protected internal string comparedFile;

		protected internal string compareFile;

		protected internal global::edu.quaromex.lorsatix.fingerprinter.Fingerprint fp1;

		protected internal global::edu.quaromex.lorsatix.fingerprinter.Fingerprint fp2;

		public virtual void setMinimumScore(int score)
		{
			minimum_score = score;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(53)]
		public virtual string getMatcherName()
		{
			// Uses the runtime class, so a subclass instance returns the subclass's fully
			// qualified name rather than FingerprintMatcher.
			return global::java.lang.Object.instancehelper_getClass(this).getName();
		}

		public virtual int getScore(string fing1, string fing2)
		{
			return 0;
		}

		public virtual int getScore(byte[] fp1, byte[] fp2)
		{
			return 0;
		}

		public virtual bool match(byte[] fp1, byte[] fp2)
		{
			return false;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 176, 232, 55, 231, 74, 103 })]
		public FingerprintMatcher()
		{
			score = 0;
			minimum_score = 0;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 185, 232, 46, 231, 83, 103 })]
		public FingerprintMatcher(int score)
		{
			// The constructor argument becomes the threshold, not score, which starts at 0 just as
			// in the no-argument constructor.
			this.score = 0;
			minimum_score = score;
		}

		public virtual int getMinimumScore()
		{
			return minimum_score;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(98)]
		public virtual bool match(string base64fp1, string base64fp2)
		{
			// Decoding happens before the virtual call, so whichever byte-array match the runtime
			// type supplies decides the result.
			return match(global::org.apache.xerces.impl.dv.util.Base64.decode(base64fp1), global::org.apache.xerces.impl.dv.util.Base64.decode(base64fp2));
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Signature("(Ljava/util/List<Ledu/quaromex/lorsatix/fingerprinter/Fingerprint;>;)Z")]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 62, 111 })]
		public virtual bool match(global::java.util.List fingerprintList)
		{
			global::java.lang.System.@out.println("ERROR CALLING WRONG MATCH IN GAP");
			return fingerprintList.size() < 0;
		}

		public virtual void getScore()
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(149)]
		public virtual int getScoreXML(string base64fp1, string base64fp2)
		{
			// Same decode-then-forward path as match(string, string), but it ends at
			// getScore(byte[], byte[]).
			return getScore(global::org.apache.xerces.impl.dv.util.Base64.decode(base64fp1), global::org.apache.xerces.impl.dv.util.Base64.decode(base64fp2));
		}

		/// <summary>
		/// Synchronized on the instance so the two field writes are not interleaved with another
		/// caller's; returning this lets the call be chained.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual FingerprintMatcher getScore(global::edu.quaromex.lorsatix.fingerprinter.Fingerprint fp1, global::edu.quaromex.lorsatix.fingerprinter.Fingerprint fp2)
		{
			this.fp1 = fp1;
			this.fp2 = fp2;
			return this;
		}
	}
}
