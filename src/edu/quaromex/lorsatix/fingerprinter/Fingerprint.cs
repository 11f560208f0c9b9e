/*
 * Holds a fingerprint for the byte range start_byte to end_byte of a named file, kept as raw
 * bytes, as an sdhash string, or as neither. It can also carry an optional token list and
 * dictionary. Each constructor fills a different subset of fields, and the rest stay null or zero,
 * so each getter is only meaningful for the constructor that was used. The bytes can be read back
 * as a copy or re-encoded to Base64. .NET serialization hands the whole object to IKVM's
 * Serialization helper.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using edu.quaromex.lorsatix.dictionary;
using edu.quaromex.lorsatix.utility;
using java.io;
using java.lang;
using java.util;
using org.apache.xerces.impl.dv.util;
using ikvm.@internal;
using Dictionary = edu.quaromex.lorsatix.dictionary.Dictionary;

namespace edu.quaromex.lorsatix.fingerprinter
{
	[System.Serializable]
	[Implements(new string[]
	{
		"java.io.Serializable"
	})]
	public class Fingerprint : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		private string fileName;

		// Null when the object was built from an sdhash or from the range-only constructor.
		private byte[] fingerprint;

		private int start_byte;

		private int end_byte;

		// Set only by the Base64 constructor; getBase64Fingerprint encodes the current bytes
		// instead of returning this string.
		private string base64Fingerprint;

		[Signature("Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		private List tokenList;

		private string sdhash;

		private Dictionary dict;

		public virtual string getFileName()
		{
			return this.fileName;
		}

		public virtual void setFileName(string fileName)
		{
			this.fileName = fileName;
		}

		public virtual string getSdhash()
		{
			return this.sdhash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(175)]
		public virtual byte[] getFingerprint()
		{
			// Returns a copy of the array, so callers cannot change the stored bytes; if no bytes
			// were set, Clone on the null array throws.
			return (byte[])this.fingerprint.Clone();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			74, 104, 103, 103, 108, 103, 104
		})]
		public Fingerprint(string fileName, string base64Fingerprint, int start_byte, int end_byte)
		{
			this.fileName = fileName;
			this.base64Fingerprint = base64Fingerprint;
			// Both the Base64 text and its decoded bytes are kept, so the two hold the same
			// fingerprint until setFingerprint replaces the bytes.
			this.fingerprint = Base64.decode(base64Fingerprint);
			this.start_byte = start_byte;
			this.end_byte = end_byte;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 176, 104, 103, 103, 103, 104
		})]
		public Fingerprint(string fileName, byte[] fingerprint, int start_byte, int end_byte)
		{
			this.fileName = fileName;
			// Unlike the getter, this stores the caller's array without copying, so later changes
			// the caller makes to it show up here.
			this.fingerprint = fingerprint;
			this.start_byte = start_byte;
			this.end_byte = end_byte;
		}

		public virtual int getStartByte()
		{
			return this.start_byte;
		}

		public virtual int getEndByte()
		{
			return this.end_byte;
		}

		[Signature("()Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;")]
		public virtual List getTokenList()
		{
			return this.tokenList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			22, 104, 103, 103, 104, 104, 103, 104
		})]
		[Signature("(Ljava/lang/String;[BLjava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;Ledu/quaromex/lorsatix/dictionary/Dictionary;II)V")]
		public Fingerprint(string fileName, byte[] fingerprint, List tokenList, Dictionary dict, int start_byte, int end_byte)
		{
			this.fileName = fileName;
			this.fingerprint = fingerprint;
			this.start_byte = start_byte;
			this.end_byte = end_byte;
			this.tokenList = tokenList;
			this.dict = dict;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			2, 104, 103, 103, 104, 104, 103
		})]
		[Signature("(Ljava/lang/String;[BLjava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;II)V")]
		public Fingerprint(string fileName, byte[] fingerprint, List tokenList, int start_byte, int end_byte)
		{
			this.fileName = fileName;
			this.fingerprint = fingerprint;
			this.start_byte = start_byte;
			this.end_byte = end_byte;
			this.tokenList = tokenList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			42, 104, 103, 103, 104, 104, 103
		})]
		[Signature("(Ljava/lang/String;Ljava/lang/String;Ljava/util/List<Ledu/quaromex/lorsatix/utility/Token;>;II)V")]
		public Fingerprint(string fileName, string sdhash, List tokenList, int start_byte, int end_byte)
		{
			this.fileName = fileName;
			this.sdhash = sdhash;
			this.start_byte = start_byte;
			this.end_byte = end_byte;
			this.tokenList = tokenList;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			59, 104, 103, 103, 103
		})]
		public Fingerprint(string fileName, int start_byte, int end_byte)
		{
			this.fileName = fileName;
			this.start_byte = start_byte;
			this.end_byte = end_byte;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			87, 108, 108, 108, 108
		})]
		public virtual void setFingerprint(Fingerprint fingerprint)
		{
			// Takes a copy of the other object's bytes, range and file name, but leaves tokenList,
			// dict, sdhash and the Base64 string as they were.
			this.fingerprint = fingerprint.getFingerprint();
			this.start_byte = fingerprint.getStartByte();
			this.end_byte = fingerprint.getEndByte();
			this.fileName = fingerprint.getFileName();
		}

		public virtual void setStartByte(int start_byte)
		{
			this.start_byte = start_byte;
		}

		public virtual void setEndByte(int end_byte)
		{
			this.end_byte = end_byte;
		}

		public virtual void setFingerprint(byte[] fingerprint)
		{
			this.fingerprint = fingerprint;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(182)]
		public virtual string getBase64Fingerprint()
		{
			// Because this encodes the current bytes, it reflects any setFingerprint call made
			// after construction.
			return Base64.encode(this.fingerprint);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(217)]
		public virtual Integer getDictNumTerms()
		{
			// Needs dict to be set; only the six-argument constructor sets it, and clearDict sets
			// it back to null.
			return Integer.valueOf(this.dict.size());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 110, 142, 173
		})]
		public virtual void clearTokenList()
		{
			// The size test reads tokenList, so constructors that take no token list leave it null
			// and this call then throws.
			if (this.tokenList.size() > 0)
			{
				this.tokenList.clear();
			}
		}

		public virtual void clearDict()
		{
			// Drops the reference so the dictionary no longer travels with this object.
			this.dict = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			160, 140, 127, 1, 107, 98
		})]
		public virtual void printTokenList()
		{
			Iterator iterator = this.tokenList.iterator();
			while (iterator.hasNext())
			{
				Token token = (Token)iterator.next();
				// Each token is printed on its own line through its toString.
				java.lang.System.@out.println(token);
			}
		}

		[HideFromJava]
		[SecurityCritical]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The IKVM helper writes the object's state into info, so every field is handled by
			// that helper rather than listed here.
			Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The explicit interface method forwards to the protected virtual one, so subclasses
			// can change what is written.
			this.GetObjectData(info, context);
		}

		[HideFromJava]
		protected Fingerprint(SerializationInfo info, StreamingContext context)
		{
			// Deserialization constructor: the IKVM helper restores the fields from info instead
			// of running a normal constructor.
			Serialization.readObject(this, info);
		}
	}
}
