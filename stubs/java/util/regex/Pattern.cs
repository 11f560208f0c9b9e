// Stand-in for java.util.regex on System.Text.RegularExpressions.
using java.lang;
using R = System.Text.RegularExpressions;

namespace java.util.regex
{
	public sealed partial class Pattern : Object
	{
		public const int CASE_INSENSITIVE = 2, MULTILINE = 8, DOTALL = 32;
		private static readonly global::System.Collections.Concurrent.ConcurrentDictionary<string, Pattern> cache = new global::System.Collections.Concurrent.ConcurrentDictionary<string, Pattern>();
		internal readonly R.Regex regex;
		private readonly string source;
		private Pattern(string source, int flags)
		{
			this.source = source;
			R.RegexOptions o = R.RegexOptions.CultureInvariant;
			if ((flags & CASE_INSENSITIVE) != 0) o |= R.RegexOptions.IgnoreCase;
			if ((flags & MULTILINE) != 0) o |= R.RegexOptions.Multiline;
			if ((flags & DOTALL) != 0) o |= R.RegexOptions.Singleline;
			// Only these POSIX names are rewritten, and the rest reaches .NET as written. There
			// \d, \w and \s also match non-ASCII characters, unlike Java's defaults.
			string s = R.Regex.Replace(source, @"\\p\{(Punct|Alpha|Alnum|Digit|Upper|Lower)\}", m => IsInClass(source, m.Index) ? Posix[m.Groups[1].Value] : "[" + Posix[m.Groups[1].Value] + "]");
			try { regex = new R.Regex(s, o); }
			catch (global::System.ArgumentException e) { throw new PatternSyntaxException(e.Message); }
		}
		// Java's ASCII POSIX classes, which .NET names otherwise.
		private static readonly global::System.Collections.Generic.Dictionary<string, string> Posix = new global::System.Collections.Generic.Dictionary<string, string>
		{
			["Punct"] = @"!-/:-@\[-`{-~", ["Alpha"] = "a-zA-Z", ["Alnum"] = "a-zA-Z0-9", ["Digit"] = "0-9", ["Upper"] = "A-Z", ["Lower"] = "a-z",
		};
		private static bool IsInClass(string s, int index)
		{
			int depth = 0;
			for (int i = 0; i < index; i++)
			{
				if (s[i] == '\\') { i++; continue; }
				if (s[i] == '[') depth++;
				else if (s[i] == ']' && depth > 0) depth--;
			}
			return depth > 0;
		}
		public static Pattern compile(string regex) { return cache.GetOrAdd(regex, r => new Pattern(r, 0)); }
		public Matcher matcher(string input) { return new Matcher(this, input); }
		public Matcher matcher(CharSequence input) { return new Matcher(this, input.ToString()); }
		/// <summary>Java's split: a leading empty piece only from a non-empty match, trailing empty pieces dropped.</summary>
		public string[] split(string input)
		{
			var parts = new global::System.Collections.Generic.List<string>();
			int start = 0;
			foreach (R.Match m in regex.Matches(input))
			{
				if (m.Length == 0 && m.Index == 0) continue;
				if (m.Index == 0 && m.Length > 0 && start == 0) { parts.Add(""); start = m.Index + m.Length; continue; }
				if (m.Length == 0 && m.Index >= input.Length) continue;
				parts.Add(input.Substring(start, m.Index - start));
				start = m.Index + m.Length;
			}
			parts.Add(input.Substring(start));
			if (parts.Count == 1) return new[] { input };
			int n = parts.Count;
			while (n > 0 && parts[n - 1].Length == 0) n--;
			return parts.GetRange(0, n).ToArray();
		}
		public override string toString() { return source; }
	}

	public sealed partial class Matcher : Object
	{
		private readonly Pattern pattern;
		private readonly string input;
		private R.Match match;
		internal Matcher(Pattern pattern, string input) { this.pattern = pattern; this.input = input; }
		public bool matches()
		{
			match = new R.Regex("\\A(?:" + pattern.regex + ")\\z", pattern.regex.Options).Match(input);
			return match.Success;
		}
		public string replaceAll(string replacement)
		{
			// Java's $n group references are .NET's too; a literal $ is \$ in Java and $$ in .NET.
			string r = replacement.Replace("$$", "\u0000").Replace("\\$", "$$").Replace("\\\\", "\\");
			return pattern.regex.Replace(input, r.Replace("\u0000", "$$"));
		}
	}

	public partial class PatternSyntaxException : IllegalArgumentException
	{
		public PatternSyntaxException(string message) : base(message) { }
	}
}
