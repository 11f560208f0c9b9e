/*
 * Sorts Integer keys by the strings they map to in a supplied map, acting as a Comparator of
 * Integer. The typed compare looks up both keys and compares the two strings. The object overload
 * casts its arguments and forwards to it. Comparator.equals falls back to Java's Object.equals,
 * which compares by identity.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using java.util.concurrent;
using IKVM.Attributes;
using IKVM.Runtime;

namespace edu.quaromex.lorsatix.fingerprinter
{
	[Implements(new string[]
	{
		"java.util.Comparator"
	})]
	[Signature("Ljava/lang/Object;Ljava/util/Comparator<Ljava/lang/Integer;>;")]
	[SourceFile("FingerprintTest.java")]
	[Modifiers(Modifiers.Super)]
	internal sealed class SortTokens : Object, Comparator
	{
		[Signature("Ljava/util/Map<Ljava/lang/Integer;Ljava/lang/String;>;")]
		internal Map tokenMap;

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Signature("(Ljava/util/Map<Ljava/lang/Integer;Ljava/lang/String;>;)V")]
		[LineNumberTable(new byte[]
		{
			160,
			118,
			104,
			103
		})]
		internal SortTokens(Map tokenMap)
		{
			this.tokenMap = tokenMap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(239)]
		public int compare(Integer a, Integer b)
		{
			// The order follows String.compareTo, so it is case-sensitive and goes by UTF-16 code
			// unit; for example, a key mapped to "B" sorts before one mapped to "a".
			return String.instancehelper_compareTo((string)this.tokenMap.@get(a), (string)this.tokenMap.@get(b));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Synthetic | Modifiers.Bridge)]
		[LineNumberTable(228)]
		public int compare(object a, object b)
		{
			return this.compare((Integer)a, (Integer)b);
		}

		[HideFromJava]
		bool Comparator.equals(object a)
		{
			return Object.instancehelper_equals(this, a);
		}
	}
}
