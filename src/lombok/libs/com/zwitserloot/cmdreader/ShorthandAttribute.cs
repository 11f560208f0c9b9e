/*
 * Field attribute for the Shorthand annotation, holding a string array under the key "value". It
 * is set by the string[] constructor or a definition array, and read back through Shorthand.value.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxyShorthand", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.Shorthand"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ShorthandAttribute : global::ikvm.@internal.AnnotationAttributeBase, Shorthand
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ShorthandAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Public, so a Shorthand attribute may exist with no value stored.
		public ShorthandAttribute()
			: base(ikvm.@internal.ClassLiteral<Shorthand>.Value)
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public ShorthandAttribute(string[] value)
			: this()
		{
			base.setValue("value", value);
		}
		
		string[] Shorthand.value()
		{
			// Returns the stored array itself, so callers share its elements.
			return (string[])base.getValue("value");
		}
	}
}
