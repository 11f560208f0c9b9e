/*
 * Field attribute for the FullName annotation, holding one string under the key "value". It is set
 * by the string constructor or a definition array, and read through FullName.value.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxyFullName", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.FullName"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class FullNameAttribute : global::ikvm.@internal.AnnotationAttributeBase, FullName
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public FullNameAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Public, unlike some sibling attributes, so a FullName attribute can exist without value
		// ever being stored.
		public FullNameAttribute()
			: base(ikvm.@internal.ClassLiteral<FullName>.Value)
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public FullNameAttribute(string value)
			: this()
		{
			base.setValue("value", value);
		}
		
		string FullName.value()
		{
			// If value was never stored, the result depends on what getValue returns for a missing
			// key.
			return (string)base.getValue("value");
		}
	}
}
