// Stand-in for org.jdom.Element (JDOM 1.x): an XML element, kept as a System.Xml.Linq.XElement.
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace org.jdom
{
    public class Element
    {
        internal readonly XElement x;

        public Element(string name) : this(new XElement(name)) { }

        internal Element(XElement x) { this.x = x; x.AddAnnotation(this); }

        internal static Element of(XElement x) => x == null ? null : x.Annotation<Element>() ?? new Element(x);

        public virtual java.util.List getChildren()
        {
            // Returns a copy, so adding to or removing from it leaves the element unchanged, while
            // JDOM returns a live list.
            var list = new java.util.ArrayList();
            foreach (var c in x.Elements()) list.add(of(c));
            return list;
        }

        public virtual java.util.List getChildren(string name)
        {
            var list = new java.util.ArrayList();
            foreach (var c in x.Elements(name)) list.add(of(c));
            return list;
        }

        public virtual Element getChild(string name) => of(x.Element(name));

        public virtual string getAttributeValue(string name) => x.Attribute(name)?.Value;

        public virtual Attribute getAttribute(string name)
        {
            var a = x.Attribute(name);
            // Returns a detached copy, so changing it leaves the element unchanged, unlike JDOM,
            // which returns the element's own Attribute.
            return a == null ? null : new Attribute(a.Name.LocalName, a.Value);
        }

        public virtual java.util.List getAttributes()
        {
            var list = new java.util.ArrayList();
            foreach (var a in x.Attributes()) list.add(new Attribute(a.Name.LocalName, a.Value));
            return list;
        }

        public virtual Element setAttribute(string name, string value)
        {
            x.SetAttributeValue(name, check(value, "attribute"));
            return this;
        }

        public virtual Element setText(string text)
        {
            x.RemoveNodes();
            if (text != null) x.Add(new XText(check(text, "character content")));
            return this;
        }

        public virtual string getText() => string.Concat(x.Nodes().OfType<XText>().Select(t => t.Value));

        public virtual string getTextTrim() => java.lang.String.instancehelper_trim(getText());

        public virtual string getChildTextTrim(string name) => getChild(name)?.getTextTrim();

        public virtual Element addContent(Element child)
        {
            if (child.x.Parent != null) throw new IllegalAddException("The element \"" + child.x.Name.LocalName + "\" already has an existing parent");
            x.Add(child.x);
            return this;
        }

        public virtual int indexOf(Element child)
        {
            if (child == null) return -1;
            int i = 0;
            foreach (var n in x.Nodes()) { if (n == child.x) return i; i++; }
            return -1;
        }

        public virtual object clone() => new Element(new XElement(x));

        private static string check(string value, string what)
        {
            if (value == null) throw new IllegalDataException("A null is not a legal XML value");
            try { XmlConvert.VerifyXmlChars(value); }
            catch (XmlException e) { throw new IllegalDataException("The data \"" + value + "\" is not legal for a JDOM " + what + ": " + e.Message); }
            return value;
        }
    }
}
