namespace edu.quaromex.lorsatix.bloomfilter
{
	/// <summary>
	/// A Bloom filter over byte strings, its bits held in longs. getFilter sizes it for the
	/// expected item count and false positive rate; serializer() writes it to and reads it from
	/// bytes (a fingerprint's XML carries them in Base64).
	/// </summary>
	public class LongFastBloomFilter : java.lang.Object
	{
		private const int Magic = 0x4C464246;
		private readonly long bitSetSize;
		private readonly int hashCount;
		private readonly long[] words;

		private LongFastBloomFilter(long bitSetSize, int hashCount, long[] words)
		{
			this.bitSetSize = bitSetSize;
			this.hashCount = hashCount;
			this.words = words;
		}

		// m = -n ln p / (ln 2)^2 bits and k = (m / n) ln 2 hashes, the sizes that give rate p
		// for n items.
		public static LongFastBloomFilter getFilter(long expectedItems, double falsePositiveRate)
		{
			long n = System.Math.Max(1L, expectedItems);
			long m = System.Math.Max(64L, (long)System.Math.Ceiling(-n * System.Math.Log(falsePositiveRate) / (System.Math.Log(2) * System.Math.Log(2))));
			int k = System.Math.Max(1, (int)System.Math.Round((double)m / n * System.Math.Log(2)));
			return new LongFastBloomFilter(m, k, new long[(m + 63) / 64]);
		}

		public virtual long getBitSetSize()
		{
			return bitSetSize;
		}

		// Sets k bits chosen by double hashing two 64-bit FNV-1a hashes of the bytes.
		public virtual void add(byte[] bytes)
		{
			ulong h1 = 14695981039346656037UL, h2 = 0x9E3779B97F4A7C15UL;
			foreach (byte b in bytes)
			{
				h1 = (h1 ^ b) * 1099511628211UL;
				h2 = (h2 ^ b) * 0x100000001B3UL + 0x5851F42D4C957F2DUL;
			}
			h2 |= 1;
			for (int i = 0; i < hashCount; i++)
			{
				long bit = (long)((h1 + (ulong)i * h2) % (ulong)bitSetSize);
				words[bit >> 6] |= 1L << (int)(bit & 63);
			}
		}

		public static Serializer serializer()
		{
			return new Serializer();
		}

		public class Serializer : java.lang.Object
		{
			public virtual java.io.ByteArrayOutputStream serialize(LongFastBloomFilter filter, java.io.ByteArrayOutputStream stream)
			{
				System.IO.MemoryStream memory = new System.IO.MemoryStream();
				System.IO.BinaryWriter writer = new System.IO.BinaryWriter(memory);
				writer.Write(Magic);
				writer.Write(filter.bitSetSize);
				writer.Write(filter.hashCount);
				foreach (long word in filter.words)
				{
					writer.Write(word);
				}
				writer.Flush();
				byte[] bytes = memory.ToArray();
				stream.write(bytes, 0, bytes.Length);
				return stream;
			}

			// Bytes in any other form throw a RuntimeException.
			public virtual LongFastBloomFilter deserialize(java.io.InputStream stream)
			{
				System.IO.MemoryStream memory = new System.IO.MemoryStream();
				for (int b; (b = stream.read()) != -1; )
				{
					memory.WriteByte((byte)b);
				}
				memory.Position = 0;
				System.IO.BinaryReader reader = new System.IO.BinaryReader(memory);
				if (memory.Length < 16 || reader.ReadInt32() != Magic)
				{
					throw new java.lang.RuntimeException("LongFastBloomFilter: not a serialized filter");
				}
				long size = reader.ReadInt64();
				int hashes = reader.ReadInt32();
				if (size < 1 || hashes < 1 || memory.Length != 16 + (size + 63) / 64 * 8)
				{
					throw new java.lang.RuntimeException("LongFastBloomFilter: not a serialized filter");
				}
				long[] words = new long[(size + 63) / 64];
				for (int i = 0; i < words.Length; i++)
				{
					words[i] = reader.ReadInt64();
				}
				return new LongFastBloomFilter(size, hashes, words);
			}
		}
	}
}
