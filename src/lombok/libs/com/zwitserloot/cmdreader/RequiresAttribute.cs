/*
 * Field attribute for the Requires annotation, holding a string array under the key "value". It is
 * set by the string[] constructor or a definition array, and read back through Requires.value.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxyRequires", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.Requires"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiresAttribute : global::ikvm.@internal.AnnotationAttributeBase, Requires
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public RequiresAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Private, so every Requires attribute is built with its value array or from a definition
		// array.
		private RequiresAttribute()
			: base(ikvm.@internal.ClassLiteral<Requires>.Value)
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public RequiresAttribute(string[] value)
			: this()
		{
			base.setValue("value", value);
		}
		
		string[] Requires.value()
		{
			// The cast throws if something other than a string[] was stored under value.
			return (string[])base.getValue("value");
		}
	}
}
