// Stand-in for org.jdom.Attribute (JDOM 1.x): a name/value pair read off an Element.
namespace org.jdom
{
    public class Attribute
    {
        internal readonly string name, value;

        internal Attribute(string name, string value) { this.name = name; this.value = value; }
    }
}
