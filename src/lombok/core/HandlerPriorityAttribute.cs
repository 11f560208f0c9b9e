/*
 * Wraps the HandlerPriority annotation as a .NET attribute for types. Values are stored by name in
 * AnnotationAttributeBase and read back through the explicit HandlerPriority methods. The int
 * constructor stores value, the write-only subValue property stores subValue, and the object[]
 * constructor loads a whole definition at once.
 */
namespace lombok.core
{
	using System;
	
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.InnerClass("lombok.core.$ProxyHandlerPriority", global::IKVM.Attributes.Modifiers.Final)]
	[global::IKVM.Attributes.Implements(new string[] {"lombok.core.HandlerPriority"})]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface | AttributeTargets.Delegate)]
	public sealed class HandlerPriorityAttribute : global::ikvm.@internal.AnnotationAttributeBase, HandlerPriority
	{
		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public HandlerPriorityAttribute(object[] a)
			: this()
		{
			base.setDefinition(a);
		}
		
		// Every other constructor chains here, so the base is tied to the HandlerPriority
		// annotation type before any value is stored.
		private HandlerPriorityAttribute()
			: base(ikvm.@internal.ClassLiteral<HandlerPriority>.Value)
		{
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public HandlerPriorityAttribute(int value)
			: this()
		{
			base.setValue("value", value);
		}
		
		int HandlerPriority.value()
		{
			return base.getIntValue("value");
		}
		
		int HandlerPriority.subValue()
		{
			// Reads the integer stored under subValue by the property setter or a loaded
			// definition. If neither stored it, the result is whatever getIntValue gives for a
			// missing key.
			return base.getIntValue("subValue");
		}
		
		[global::IKVM.Attributes.HideFromJava]
		public int subValue
		{
			[global::IKVM.Attributes.HideFromJava]
			set
			{
				base.setValue("subValue", value);
			}
		}
	}
}
