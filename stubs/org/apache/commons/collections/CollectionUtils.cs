// Stand-in for org.apache.commons.collections.CollectionUtils (removeAll only).
namespace org.apache.commons.collections
{
    public static class CollectionUtils
    {
        // A new list of the elements of collection that remove does not contain; neither argument changes.
        public static java.util.Collection removeAll(java.util.Collection collection, java.util.Collection remove)
        {
            var list = new java.util.ArrayList();
            foreach (object o in collection)
                if (!remove.contains(o)) list.add(o);
            return list;
        }
    }
}
