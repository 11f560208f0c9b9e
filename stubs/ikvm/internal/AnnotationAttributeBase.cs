// Stand-in for ikvm.internal.AnnotationAttributeBase: a .NET attribute holding a Java annotation's
// member values by name (only so the first commit's lombok attribute classes compile).
namespace ikvm.@internal
{
    public abstract class AnnotationAttributeBase : System.Attribute
    {
        private readonly java.lang.Class annotationType;
        private readonly System.Collections.Generic.Dictionary<string, object> values = new System.Collections.Generic.Dictionary<string, object>();

        protected AnnotationAttributeBase(java.lang.Class annotationType) { this.annotationType = annotationType; }

        // The definition array holds the annotation type name, then member name / value pairs.
        protected void setDefinition(object[] array)
        {
            for (int i = 1; i + 1 < array.Length; i += 2) values[(string)array[i]] = array[i + 1];
        }

        protected object getValue(string name) => values.TryGetValue(name, out object v) ? v : null;

        protected int getIntValue(string name) => (int)getValue(name);

        protected void setValue(string name, object value) { values[name] = value; }
    }
}
