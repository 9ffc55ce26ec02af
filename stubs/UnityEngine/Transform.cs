// Stand-in for the Unity engine: position, rotation, scale and the object hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Position, rotation and scale of an object, and its place in the hierarchy.</summary>
	public class Transform : Component
	{
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		/// <summary>World-space position.</summary>
		public Vector3 position
		{
			get => m_Parent is null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
			set => m_LocalPosition = m_Parent is null ? value : m_Parent.InverseTransformPoint(value);
		}

		/// <summary>Rotation relative to the parent.</summary>
		public Quaternion localRotation { get => m_LocalRotation; set => m_LocalRotation = value; }

		/// <summary>World-space rotation.</summary>
		public Quaternion rotation
		{
			get => m_Parent is null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => m_LocalRotation = m_Parent is null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}

		/// <summary>Scale relative to the parent.</summary>
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
		/// <summary>Approximate world-space scale (the product of the scales up the hierarchy).</summary>
		public Vector3 lossyScale => m_Parent is null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);
		/// <summary>The parent; setting it keeps the world position, rotation and scale. Null makes this a root.</summary>
		public Transform parent { get => m_Parent; set => SetParentKeepingWorld(value); }
		/// <summary>Number of direct children.</summary>
		public int childCount => m_Children.Count;
		/// <summary>The direct child at the given index.</summary>
		public Transform GetChild(int index) => m_Children[index];

		/// <summary>A direct child by name, or a child path like "a/b"; null if none.</summary>
		public Transform FindChild(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.m_Children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next is null)
					return null;
				current = next;
			}
			return current;
		}

		/// <summary>Rotates a direction from local to world space.</summary>
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
		/// <summary>Transforms a point from local to world space.</summary>
		public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);
		/// <summary>The world-space forward (blue) axis.</summary>
		public Vector3 forward => rotation * Vector3.forward;

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			Vector3 scale = lossyScale;
			return new Vector3(SafeDivide(local.x, scale.x), SafeDivide(local.y, scale.y), SafeDivide(local.z, scale.z));
		}

		static float SafeDivide(float value, float divisor) => divisor == 0f ? 0f : value / divisor;

		void SetParentKeepingWorld(Transform newParent)
		{
			if (newParent is not null && newParent.m_Destroyed)
				newParent = null;
			if (ReferenceEquals(newParent, m_Parent))
				return;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = m_GameObject.activeInHierarchy;
			SetParentRaw(newParent);
			position = worldPosition;
			rotation = worldRotation;
			Vector3 parentScale = newParent is null ? Vector3.one : newParent.lossyScale;
			m_LocalScale = new Vector3(
				parentScale.x == 0f ? m_LocalScale.x : worldScale.x / parentScale.x,
				parentScale.y == 0f ? m_LocalScale.y : worldScale.y / parentScale.y,
				parentScale.z == 0f ? m_LocalScale.z : worldScale.z / parentScale.z);
			SceneRegistry.ActiveChanged(m_GameObject, wasActive);
		}

		/// <summary>Moves this transform under a new parent (appended last) without touching its local values.</summary>
		internal void SetParentRaw(Transform newParent)
		{
			if (m_Parent is null)
				SceneRegistry.RemoveRoot(m_GameObject);
			else
				SceneRegistry.RemoveByReference(m_Parent.m_Children, this);
			m_Parent = newParent;
			if (newParent is null)
				SceneRegistry.AddRoot(m_GameObject);
			else
				newParent.m_Children.Add(this);
		}
	}

	/// <summary>The Transform of a UI element.</summary>
	public class RectTransform : Transform
	{
	}
}
