/*
 * Marker attribute for the ResolutionResetNeeded annotation. It carries no values, so it holds
 * only the annotation type handed to AnnotationAttributeBase and any definition loaded through the
 * object[] constructor.
 */
namespace lombok.javac
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.javac.$ProxyResolutionResetNeeded", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.javac.ResolutionResetNeeded"})]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	public sealed class ResolutionResetNeededAttribute : global::ikvm.@internal.AnnotationAttributeBase, ResolutionResetNeeded
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public ResolutionResetNeededAttribute(object[] a)
			: this()
		{
			// Runs after this() has set the annotation type, then hands the whole array to the
			// base as the definition.
			base.setDefinition(a);
		}
		
		public ResolutionResetNeededAttribute()
			: base(ikvm.@internal.ClassLiteral<ResolutionResetNeeded>.Value)
		{
		}
	}
}
