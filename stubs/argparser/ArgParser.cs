// Stand-in for argparser.ArgParser: options from spec strings "-i,--input %s {[lo,hi]} #help"
// (names split by commas; %s string, %f double, %v boolean flag taking no value; optional numeric range,
// [ ] inclusive, ( ) exclusive). A java.util.Vector holder collects one new holder per occurrence.
using System.Globalization;
using System.Linq;
using System.Text;

namespace argparser
{
    public class ArgParser
    {
        public const int EXIT_ON_ERROR = 1, EXIT_ON_UNMATCHED = 2;

        private sealed class Option
        {
            internal string[] names;
            internal char conv;
            internal object holder;
            internal string help, range;
            internal double lo = double.NegativeInfinity, hi = double.PositiveInfinity;
            internal bool loOpen, hiOpen;
        }

        private readonly string synopsis;
        private readonly System.Collections.Generic.List<Option> options = new System.Collections.Generic.List<Option>();
        private string errorMessage;

        public ArgParser(string synopsis) { this.synopsis = synopsis; }

        public virtual void addOption(string spec, object holder)
        {
            var o = new Option { holder = holder, help = "" };
            int hash = spec.IndexOf('#');
            if (hash >= 0) { o.help = spec.Substring(hash + 1).Trim(); spec = spec.Substring(0, hash); }
            int pct = spec.IndexOf('%');
            if (pct < 0 || pct + 1 >= spec.Length) throw new java.lang.IllegalArgumentException("Spec '" + spec + "' has no conversion code");
            o.names = spec.Substring(0, pct).Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
            o.conv = spec[pct + 1];
            string rest = spec.Substring(pct + 2).Trim();
            if (o.names.Length == 0) throw new java.lang.IllegalArgumentException("Spec '" + spec + "' has no option name");
            if (rest.StartsWith("{") && rest.EndsWith("}"))
            {
                o.range = rest.Substring(1, rest.Length - 2).Trim();
                string[] ends = o.range.Trim('[', ']', '(', ')').Split(',');
                if (ends.Length != 2 || !double.TryParse(ends[0], NumberStyles.Float, CultureInfo.InvariantCulture, out o.lo)
                    || !double.TryParse(ends[1], NumberStyles.Float, CultureInfo.InvariantCulture, out o.hi))
                    throw new java.lang.IllegalArgumentException("Spec '" + spec + "' has a bad range");
                o.loOpen = o.range.StartsWith("(");
                o.hiOpen = o.range.EndsWith(")");
            }
            else if (rest.Length > 0) throw new java.lang.IllegalArgumentException("Spec '" + spec + "' has unknown text '" + rest + "'");
            // Only %s, %f and %v are accepted; the real ArgParser also takes codes such as %d with
            // an IntHolder, which this stub rejects with IllegalArgumentException.
            bool ok = holder is java.util.Vector ? o.conv == 's' || o.conv == 'f'
                : o.conv == 's' ? holder is StringHolder : o.conv == 'f' ? holder is DoubleHolder : o.conv == 'v' && holder is BooleanHolder;
            if (!ok) throw new java.lang.IllegalArgumentException("Spec '" + spec + "' does not fit its holder");
            options.Add(o);
        }

        // Returns the arguments no option took (empty if none). On a bad or missing value: with EXIT_ON_ERROR
        // the message and the help go to System.err and the run ends with exit(1), else ArgParseException.
        public virtual string[] matchAllArgs(string[] args, int idx, int exitFlags)
        {
            var unmatched = new System.Collections.Generic.List<string>();
            for (int i = idx; i < args.Length; i++)
            {
                // No -help option is built in here, whereas the real ArgParser answers -help and
                // -? with its help message by default; here they count as unrecognized.
                var o = options.FirstOrDefault(op => op.names.Contains(args[i]));
                if (o == null)
                {
                    if ((exitFlags & EXIT_ON_UNMATCHED) != 0) fail("Unrecognized argument: " + args[i], exitFlags | EXIT_ON_ERROR);
                    unmatched.Add(args[i]);
                    continue;
                }
                if (o.conv == 'v') { ((BooleanHolder)o.holder).value = true; continue; }
                if (i + 1 >= args.Length) { fail("option '" + args[i] + "' requires " + typeName(o) + " value", exitFlags); continue; }
                string name = args[i], text = args[++i];
                object value = text;
                if (o.conv == 'f')
                {
                    string num = text.Length > 1 && "dDfF".IndexOf(text[text.Length - 1]) >= 0 ? text.Substring(0, text.Length - 1) : text;
                    if (!double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                    { fail("option '" + name + "': malformed float value '" + text + "'", exitFlags); continue; }
                    if (!(d >= o.lo && d <= o.hi) || (o.loOpen && d == o.lo) || (o.hiOpen && d == o.hi))
                    { fail("option '" + name + "': value " + text + " not in range " + o.range, exitFlags); continue; }
                    value = d;
                }
                store(o, value);
            }
            return unmatched.ToArray();
        }

        private static void store(Option o, object value)
        {
            if (o.holder is java.util.Vector v)
                v.add(value is double d ? new DoubleHolder(d) : new StringHolder((string)value));
            else if (o.holder is DoubleHolder dh) dh.value = (double)value;
            else ((StringHolder)o.holder).value = (string)value;
        }

        private void fail(string message, int exitFlags)
        {
            errorMessage = message;
            if ((exitFlags & EXIT_ON_ERROR) == 0) throw new ArgParseException(message);
            java.lang.System.err.println(message);
            java.lang.System.err.print(getHelpMessage());
            java.lang.System.exit(1);
        }

        private static string typeName(Option o) => o.conv == 'f' ? "a float" : "a string";

        public virtual string getHelpMessage()
        {
            var sb = new StringBuilder("Usage: " + synopsis + "\nOptions include:\n\n");
            foreach (var o in options)
            {
                string left = string.Join(", ", o.names) + (o.conv == 'v' ? "" : o.conv == 'f' ? " <float>" : " <string>")
                    + (o.range != null ? " {" + o.range + "}" : "");
                sb.Append(left.PadRight(30)).Append(' ').Append(o.help).Append('\n');
            }
            return sb.ToString();
        }
    }
}
