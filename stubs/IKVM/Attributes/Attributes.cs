// Stand-in for the IKVM.Attributes metadata attributes (LineNumberTable, Signature, HideFromJava,
// Implements, InnerClass, Throws, SourceFile): they only record Java metadata and carry no behaviour.
using System;

namespace IKVM.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LineNumberTableAttribute : Attribute
    {
        /// <summary>
        /// Both constructors ignore their argument, so this stub keeps no line-number table, unlike
        /// IKVM's attribute, which stores it.
        /// </summary>
        public LineNumberTableAttribute(byte[] table) { }
        public LineNumberTableAttribute(ushort lineNumber) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SignatureAttribute : Attribute
    {
        public SignatureAttribute(string signature) { Signature = signature; }
        public string Signature { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideFromJavaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ImplementsAttribute : Attribute
    {
        public ImplementsAttribute(string[] interfaces) { Interfaces = interfaces; }
        public string[] Interfaces { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class InnerClassAttribute : Attribute
    {
        public InnerClassAttribute(string innerClassName, Modifiers modifiers) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ThrowsAttribute : Attribute
    {
        public ThrowsAttribute(params string[] classes) { Classes = classes; }
        public string[] Classes { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class SourceFileAttribute : Attribute
    {
        public SourceFileAttribute(string file) { }
    }
}
