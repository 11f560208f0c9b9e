// Stand-in for argparser's StringHolder, DoubleHolder and BooleanHolder: a public value field an option fills.
namespace argparser
{
    public class StringHolder
    {
        public string value;
        public StringHolder() { }
        public StringHolder(string s) { value = s; }
    }

    public class DoubleHolder
    {
        public double value;
        public DoubleHolder() { }
        public DoubleHolder(double d) { value = d; }
    }

    public class BooleanHolder
    {
        public bool value;
        public BooleanHolder() { }
    }

    public class ArgParseException : java.lang.Exception
    {
        public ArgParseException(string message) : base(message) { }
    }
}
