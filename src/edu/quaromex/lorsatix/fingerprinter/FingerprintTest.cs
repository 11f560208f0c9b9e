/*
 * Loads the first fingerprint from a fingerprint file together with a token dictionary, reports
 * whether their GUIDs differ, and prints diagnostics about the fingerprint's set bits.
 * findBitPositions turns the fingerprint bytes into a list of bit positions. bitsMatchingTokens
 * reads that list, so it must be called afterwards, and it looks each position up in a
 * position-to-token map built from the dictionary. antlrBitSet compares the dictionary terms of
 * this fingerprint with those of another. Both constructors hand the same tokenPosition map to the
 * SortTokens comparator that orders sorted_results.
 */
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.utility;

namespace edu.quaromex.lorsatix.fingerprinter
{
	public class FingerprintTest : java.lang.Object
	{
		// Constructors
		public FingerprintTest(string fingerprintFileName)
		{
			this.fingerprintBitLocations_ = new java.util.ArrayList();
			this.tokenPosition = new java.util.HashMap();
			// SortTokens receives tokenPosition while the map is still empty; bitsMatchingTokens
			// fills it later.
			this.sort = new SortTokens(this.tokenPosition);
			this.sorted_results = new java.util.TreeMap(this.sort);
			this.fingerprintFileName_ = fingerprintFileName;
			// The null dictionary name means the dictionary comes from the fingerprinter itself.
			Fingerprinter fingerprinter = new Fingerprinter(fingerprintFileName, null);
			// Only the first fingerprint returned by the fingerprinter is kept.
			this.fingerprint_ = (Fingerprint)fingerprinter.getBase64Fingerprints().get(0);
			this.fingerprintGUID_ = fingerprinter.getGUID();
			this.dictionary_ = fingerprinter.getDictionary();
			this.checkGUID();
		}

		public FingerprintTest(string fingerprintFileName, string dictionaryFileName)
		{
			this.fingerprintBitLocations_ = new java.util.ArrayList();
			this.tokenPosition = new java.util.HashMap();
			this.sort = new SortTokens(this.tokenPosition);
			this.sorted_results = new java.util.TreeMap(this.sort);
			this.fingerprintFileName_ = fingerprintFileName;
			Fingerprinter fingerprinter = new Fingerprinter(fingerprintFileName, dictionaryFileName);
			this.fingerprint_ = (Fingerprint)fingerprinter.getBase64Fingerprints().get(0);
			this.fingerprintGUID_ = fingerprinter.getGUID();
			// Here the dictionary is loaded straight from the named file rather than taken from
			// the fingerprinter.
			this.dictionary_ = new Dictionary(dictionaryFileName);
			this.checkGUID();
		}

		public virtual void checkGUID()
		{
			java.lang.System.@out.println(this.fingerprintFileName_);
			// A mismatch is only printed and does not stop construction.
			if (!this.checkGUIDHelper())
			{
				java.lang.System.@out.println("GUID MisMatch: ");
				java.lang.System.@out.println(new java.lang.StringBuilder().append("\t [dictionaryGUID] ").append(this.dictionary_.getGUID()).toString());
				java.lang.System.@out.println(new java.lang.StringBuilder().append("\t [fingerprintGUID] ").append(this.fingerprintGUID_).toString());
				java.lang.System.@out.println();
			}
		}

		public virtual java.util.List dictionaryTerms(string str, Dictionary dict)
		{
			java.util.List terms = new java.util.ArrayList();
			java.util.Map dictionaryAndPosition = dict.getDictionaryAndPosition();
			// Each comma-separated field is parsed as an integer position, and positions absent
			// from the dictionary are skipped, so "3,7" yields at most two terms.
			string[] values = java.lang.String.instancehelper_split(str, ",");
			for (int i = 0; i < values.Length; i++)
			{
				string position = values[i];
				java.lang.Integer key = java.lang.Integer.valueOf(java.lang.Integer.parseInt(position));
				if (dictionaryAndPosition.containsKey(key))
				{
					terms.add(((Token)dictionaryAndPosition.get(key)).toString());
				}
			}
			return terms;
		}

		/// <summary>
		/// Removes the first occurrence of each new term from oldTokens, changing the caller's
		/// list, and reports a match only when no old term remains.
		/// </summary>
		private void printIntersections(java.util.List newTokens, java.util.List oldTokens)
		{
			if (newTokens.size() > 0)
			{
				java.util.Iterator enumerator = newTokens.iterator();
				while (enumerator.hasNext())
				{
					string item = (string)enumerator.next();
					oldTokens.remove(item);
				}
			}
			if (oldTokens.size() == 0)
			{
				java.lang.System.@out.println("Fingerprints matched");
			}
		}

		private bool checkGUIDHelper()
		{
			return this.dictionary_.getGUID().Equals(this.fingerprintGUID_);
		}

		/// <summary>
		/// Appends to the list without clearing it, so a second call records every position twice.
		/// </summary>
		public virtual void findBitPositions()
		{
			int bitCount = 0;
			byte[] bytes = this.fingerprint_.getFingerprint();
			for (int i = 0; i < bytes.Length; i++)
			{
				// The sign extension from the sbyte cast does not matter, because the masks test
				// only bits 0 to 7.
				int _byte = (sbyte)bytes[i];
				// j runs 1, 2, …, 128 and stops at 256, eight tests per byte with the lowest bit
				// first; for example, byte index 1 holding 0x05 adds positions 8 and 10.
				for (int j = 1; j != 256; j <<= 1)
				{
					if ((_byte & j) != 0)
					{
						this.fingerprintBitLocations_.add(java.lang.Integer.valueOf(bitCount));
					}
					bitCount++;
				}
			}
		}

		public virtual Fingerprint getFingerprint()
		{
			return this.fingerprint_;
		}

		public virtual java.util.TreeMap bitsMatchingTokens()
		{
			java.util.Iterator iterator = this.dictionary_.getFullDictionary().entrySet().iterator();
			java.util.Map.Entry entry;
			while (iterator.hasNext())
			{
				entry = (java.util.Map.Entry)iterator.next();
				// Maps each dictionary position to its token text.
				this.tokenPosition.put(java.lang.Integer.valueOf(((DictionaryEntry)entry.getValue()).getPosition()), ((Token)entry.getKey()).toString());
			}

			iterator = this.fingerprintBitLocations_.iterator();
			while (iterator.hasNext())
			{
				java.lang.Integer bitPosition = (java.lang.Integer)iterator.next();
				// A position with no dictionary entry is stored with a null token.
				this.sorted_results.put(bitPosition, this.tokenPosition.get(bitPosition));
			}

			iterator = this.sorted_results.entrySet().iterator();
			while (iterator.hasNext())
			{
				entry = (java.util.Map.Entry)iterator.next();
				java.lang.System.@out.println(new java.lang.StringBuilder().append(entry.getKey()).append(":").append((string)entry.getValue()).toString());
			}

			java.lang.System.@out.println();
			// The returned map is the shared field, so repeated calls add to the same entries.
			return this.sorted_results;
		}

		public virtual void antlrBitSet(Fingerprint fingerprintIncoming, Dictionary dictionary)
		{
			AntlrBitSet.asi();
			// The stored fingerprint is read with this object's dictionary, and the incoming one
			// with the dictionary passed in.
			AntlrBitSet oldMatch = new AntlrBitSet(this.fingerprint_.getFingerprint());
			AntlrBitSet.asi();
			AntlrBitSet newMatch = new AntlrBitSet(fingerprintIncoming.getFingerprint());
			java.lang.System.@out.println("\n");
			java.util.List newTerms = this.dictionaryTerms(newMatch.toString(), dictionary);
			java.util.List oldTerms = this.dictionaryTerms(oldMatch.toString(), this.dictionary_);
			java.util.Collections.sort(newTerms);
			java.util.Collections.sort(oldTerms);
			// Yields the newTerms elements that are not found in oldTerms; for new [a,b] and old
			// [b,c] the result is [a].
			java.util.Collection intersections = org.apache.commons.collections.CollectionUtils.removeAll(newTerms, oldTerms);
			// The first test holds when no new term also appears in oldTerms.
			if ((intersections.size() == newTerms.size()) || (intersections.size() == oldTerms.size()))
			{
				java.lang.System.@out.println("stayed the same size");
			}
			// In the example, newTerms keeps only [b], and oldTerms stays [b,c] because a was
			// never in it; printIntersections then leaves [c] and prints no match.
			newTerms.removeAll(intersections);
			oldTerms.removeAll(intersections);
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Newterms: ").append(newTerms).append(" size ").append(newTerms.size()).toString());
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Oldterms: ").append(oldTerms).append(" size ").append(oldTerms.size()).toString());
			printIntersections(newTerms, oldTerms);
		}

		public virtual string getFileName()
		{
			return this.fingerprintFileName_;
		}

		public virtual Dictionary getDictionary()
		{
			return this.dictionary_;
		}

		// Instance variables
		private readonly Fingerprint fingerprint_;

		private readonly string fingerprintFileName_;

		private readonly Dictionary dictionary_;

		private readonly string fingerprintGUID_;

		/// <summary>
		/// Filled by findBitPositions as byte index × 8 + bit index.
		/// </summary>
		private readonly java.util.List fingerprintBitLocations_;

		private java.util.Map tokenPosition;

		private SortTokens sort;

		/// <summary>
		/// Holds bit position to token text, ordered by the SortTokens comparator.
		/// </summary>
		private java.util.TreeMap sorted_results;
	}
}
