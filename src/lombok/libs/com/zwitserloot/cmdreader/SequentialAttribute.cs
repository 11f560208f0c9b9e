/*
 * Marker attribute for the Sequential annotation on fields. It has no values, so it records only
 * the annotation type in AnnotationAttributeBase plus any definition loaded from an object array.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxySequential", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.Sequential"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SequentialAttribute : global::ikvm.@internal.AnnotationAttributeBase, Sequential
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public SequentialAttribute(object[] a)
			: this()
		{
			// Hands the array to the base as the definition, after this() has set the annotation
			// type.
			base.setDefinition(a);
		}
		
		public SequentialAttribute()
			: base(ikvm.@internal.ClassLiteral<Sequential>.Value)
		{
		}
	}
}
