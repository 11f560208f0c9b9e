/*
 * Field attribute for the Description annotation, holding one string under the key "value". The
 * string constructor stores it, the object[] constructor loads a full definition, and
 * Description.value reads it back with a cast.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxyDescription", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.Description"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DescriptionAttribute : global::ikvm.@internal.AnnotationAttributeBase, Description
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public DescriptionAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Private, so a Description attribute is always built either with a string or from a
		// definition array.
		private DescriptionAttribute()
			: base(ikvm.@internal.ClassLiteral<Description>.Value)
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public DescriptionAttribute(global::System.String value)
			: this()
		{
			base.setValue("value", value);
		}
		
		string Description.value()
		{
			// A null stored value passes the cast and comes back as null. A non-string value makes
			// the cast throw an InvalidCastException.
			return (string)base.getValue("value");
		}
	}
}
