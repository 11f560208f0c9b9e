/*
 * Field attribute for the Excludes annotation, holding a string array under the key "value". It is
 * set by the string[] constructor or by a definition array, and read back through Excludes.value.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxyExcludes", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.Excludes"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ExcludesAttribute : global::ikvm.@internal.AnnotationAttributeBase, Excludes
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ExcludesAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Private, so callers must supply either the value array or a full definition.
		private ExcludesAttribute()
			: base(ikvm.@internal.ClassLiteral<Excludes>.Value)
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public ExcludesAttribute(string[] value)
			: this()
		{
			base.setValue("value", value);
		}
		
		string[] Excludes.value()
		{
			// Returns the stored array object itself, not a copy, so changes to its elements are
			// visible to later readers.
			return (string[])base.getValue("value");
		}
	}
}
