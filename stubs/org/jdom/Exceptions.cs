// Stand-in for org.jdom.JDOMException, org.jdom.IllegalDataException and org.jdom.IllegalAddException.
namespace org.jdom
{
    public class JDOMException : java.lang.Exception
    {
        public JDOMException(string message) : base(message) { }
    }

    public class IllegalDataException : java.lang.IllegalArgumentException
    {
        public IllegalDataException(string message) : base(message) { }
    }

    public class IllegalAddException : java.lang.IllegalStateException
    {
        public IllegalAddException(string message) : base(message) { }
    }
}
