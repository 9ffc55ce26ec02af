// Stand-in for the Unity engine: the base of every engine object and its lifetime rules.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>Base class of everything the engine owns; a destroyed object compares equal to null.</summary>
	public class Object
	{
		string m_Name = "";
		internal bool m_Destroyed;

		/// <summary>The object's name (a component shares the name of its GameObject).</summary>
		public string name { get => NameOwner().m_Name; set => NameOwner().m_Name = value; }

		Object NameOwner()
		{
			return this is Component c && c.m_GameObject is not null ? c.m_GameObject : this;
		}

		internal static bool IsNull(Object obj) => obj is null || obj.m_Destroyed;

		internal Object ShallowCopy() => (Object)MemberwiseClone();

		/// <summary>True when both are the same live object, or both are null or destroyed.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		/// <summary>The negation of ==.</summary>
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>False for null or destroyed objects.</summary>
		public static implicit operator bool(Object obj) => !IsNull(obj);

		/// <summary>Same rule as ==.</summary>
		public override bool Equals(object other)
		{
			if (other is Object o)
				return this == o;
			return other is null && m_Destroyed;
		}

		/// <summary>A per-instance hash that does not change over the object's life.</summary>
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		/// <summary>Destroys the object at the end of the current frame (or of the next one, if called outside a frame).</summary>
		public static void Destroy(Object obj) => SceneRegistry.QueueDestroy(obj);
		/// <summary>Destroys the object at once.</summary>
		public static void DestroyImmediate(Object obj) => SceneRegistry.DestroyNow(obj);

		/// <summary>Returns a copy of the object; a GameObject is copied with its children and components.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			if (IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			return (T)SceneRegistry.Instantiate(original);
		}
	}

	/// <summary>A data object that lives outside the scene.</summary>
	public class ScriptableObject : Object
	{
		/// <summary>Creates a new instance of the given ScriptableObject type.</summary>
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Activator.CreateInstance(typeof(T), true);
		}
	}

	/// <summary>A 2D image asset.</summary>
	public class Sprite : Object
	{
	}
}
