// Stand-in for the Unity engine: attributes the scripts put on their classes and fields.
using System;

namespace UnityEngine
{
	/// <summary>Serializes a non-public field.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	/// <summary>An inspector tooltip for a field.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		internal readonly string m_Tooltip;

		/// <summary>Creates the tooltip.</summary>
		public TooltipAttribute(string tooltip) => m_Tooltip = tooltip;
	}

	/// <summary>Allows at most one component of the class per object.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute
	{
	}

	/// <summary>Marks a script that also runs in edit mode.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	/// <summary>Components that AddComponent adds first when the object lacks them.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] m_Types;

		/// <summary>Requires one component type.</summary>
		public RequireComponent(Type requiredComponent) => m_Types = new[] { requiredComponent };
	}
}
