/*
 * Marker attribute for the DeferUntilPostDiet annotation. It has no members of its own, so its
 * only state is the annotation type given to AnnotationAttributeBase and any definition loaded
 * from an object array.
 */
namespace lombok.eclipse
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.eclipse.$ProxyDeferUntilPostDiet", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.eclipse.DeferUntilPostDiet"})]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	public sealed class DeferUntilPostDietAttribute : global::ikvm.@internal.AnnotationAttributeBase, DeferUntilPostDiet
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public DeferUntilPostDietAttribute(object[] a)
			: this()
		{
			// Passes the array to the base as the annotation's definition, after this() has
			// already fixed the annotation type.
			base.setDefinition(a);
		}
		
		public DeferUntilPostDietAttribute()
			: base(ikvm.@internal.ClassLiteral<DeferUntilPostDiet>.Value)
		{
		}
	}
}
