/*
 * Field attribute for the Mandatory annotation, holding two string arrays, onlyIf and onlyIfNot.
 * Each can be set separately through a write-only property or together through a definition array,
 * and each is read back through the explicit Mandatory methods.
 */
namespace lombok.libs.com.zwitserloot.cmdreader
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.libs.com.zwitserloot.cmdreader.$ProxyMandatory", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.libs.com.zwitserloot.cmdreader.Mandatory"})]
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class MandatoryAttribute : global::ikvm.@internal.AnnotationAttributeBase, Mandatory
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public MandatoryAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Needs no arguments because both members are optional here and are set afterwards through
		// the properties.
		public MandatoryAttribute()
			: base(ikvm.@internal.ClassLiteral<Mandatory>.Value)
		{
		}
		
		string[] Mandatory.onlyIf()
		{
			return (string[])base.getValue("onlyIf");
		}
		
		// Write-only on the .NET side. Reading goes through Mandatory.onlyIf, which casts the
		// stored object to string[].
		[global::IKVM.Attributes.HideFromJava]
		public string[] onlyIf
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.setValue("onlyIf", value);
			}
		}
		
		string[] Mandatory.onlyIfNot()
		{
			return (string[])base.getValue("onlyIfNot");
		}
		
		// Write-only like onlyIf, and stored under its own key, so setting one array leaves the
		// other untouched.
		[global::IKVM.Attributes.HideFromJava]
		public string[] onlyIfNot
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.setValue("onlyIfNot", value);
			}
		}
	}
}
