// Stand-in for the Unity engine: scene objects that hold a Transform and components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An object in the scene: a Transform plus a list of components.</summary>
	public class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal readonly int m_Serial;
		string m_Tag = "Untagged";

		/// <summary>Creates an active root object named "New Game Object".</summary>
		public GameObject() : this("New Game Object")
		{
		}

		/// <summary>Creates an active root object with the given name.</summary>
		public GameObject(string name)
		{
			this.name = name;
			m_Serial = SceneRegistry.NextSerial();
			AttachTransform(new Transform());
			SceneRegistry.AddRoot(this);
		}

		/// <summary>The object's Transform.</summary>
		public Transform transform => m_Transform;
		/// <summary>The object's own active flag.</summary>
		public bool activeSelf => m_ActiveSelf;

		/// <summary>True when this object and all of its parents are active.</summary>
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf)
					return false;
				Transform parent = m_Transform.m_Parent;
				return parent is null || parent.m_GameObject.activeInHierarchy;
			}
		}

		/// <summary>The object's tag.</summary>
		public string tag { get => m_Tag; set => m_Tag = value; }

		/// <summary>Activates or deactivates the object.</summary>
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			m_ActiveSelf = value;
			SceneRegistry.ActiveChanged(this, wasActive);
		}

		/// <summary>Adds a component of type T.</summary>
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds a component of the given type, with its required components first.</summary>
		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
			{
				if (componentType == typeof(RectTransform) && !(m_Transform is RectTransform))
					AttachTransform(new RectTransform());
				return componentType.IsInstanceOfType(m_Transform) ? m_Transform : null;
			}
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type required in require.m_Types)
				{
					if (required is not null && FindComponent(required) is null)
						AddComponent(required);
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType, true);
			component.m_GameObject = this;
			m_Components.Add(component);
			if (activeInHierarchy)
				SceneRegistry.Wake(component);
			return component;
		}

		/// <summary>The first component assignable to T, or null.</summary>
		public T GetComponent<T>()
		{
			foreach (Component component in m_Components)
			{
				if (!component.m_Destroyed && component is T match)
					return match;
			}
			return default;
		}

		/// <summary>Components assignable to T on this object and its children, depth-first.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> result = new List<T>();
			CollectInChildren(includeInactive, result);
			return result.ToArray();
		}

		internal void CollectInChildren<T>(bool includeInactive, List<T> result)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			foreach (Component component in m_Components)
			{
				if (!component.m_Destroyed && component is T match)
					result.Add(match);
			}
			foreach (Transform child in m_Transform.m_Children)
				child.m_GameObject.CollectInChildren(includeInactive, result);
		}

		internal Component FindComponent(Type type)
		{
			foreach (Component component in m_Components)
			{
				if (!component.m_Destroyed && type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		/// <summary>Makes a fresh Transform this object's transform, taking over the old one's place and values.</summary>
		internal void AttachTransform(Transform fresh)
		{
			Transform old = m_Transform;
			fresh.m_GameObject = this;
			fresh.m_Awoken = true;
			fresh.m_Started = true;
			if (old is null)
			{
				m_Components.Insert(0, fresh);
			}
			else
			{
				fresh.m_LocalPosition = old.m_LocalPosition;
				fresh.m_LocalRotation = old.m_LocalRotation;
				fresh.m_LocalScale = old.m_LocalScale;
				fresh.m_Parent = old.m_Parent;
				fresh.m_Children = old.m_Children;
				foreach (Transform child in fresh.m_Children)
					child.m_Parent = fresh;
				if (old.m_Parent is not null)
				{
					List<Transform> siblings = old.m_Parent.m_Children;
					siblings[siblings.IndexOf(old)] = fresh;
				}
				m_Components[m_Components.IndexOf(old)] = fresh;
				old.m_Children = new List<Transform>();
				old.m_Destroyed = true;
			}
			m_Transform = fresh;
		}
	}
}
