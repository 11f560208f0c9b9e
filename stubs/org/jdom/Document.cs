// Stand-in for org.jdom.Document (JDOM 1.x): holds the root Element.
namespace org.jdom
{
    public class Document
    {
        private readonly Element root;

        public Document(Element root)
        {
            if (root.x.Parent != null) throw new IllegalAddException("The element already has an existing parent");
            // The root stays unattached here, so addContent still accepts it later, while JDOM
            // would throw.
            this.root = root;
        }

        public virtual Element getRootElement() => root;

        public override string ToString() => "[Document:  No DOCTYPE declaration, Root is [Element: <" + root.x.Name.LocalName + "/>]]";
    }
}
