// Stand-in for the Unity engine: components, behaviours and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base class of everything attached to a GameObject.</summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_Live;
		internal bool m_Started;

		/// <summary>The object this component is attached to.</summary>
		public GameObject gameObject => m_GameObject;
		/// <summary>The Transform of the object this component is attached to.</summary>
		public Transform transform => m_GameObject.m_Transform;
		/// <summary>The first component assignable to T on the same object, or null.</summary>
		public T GetComponent<T>() => m_GameObject.GetComponent<T>();

		/// <summary>The first component assignable to T on this object or its parents (active objects only).</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t is not null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy)
					continue;
				T found = t.m_GameObject.GetComponent<T>();
				if (found is not null)
					return found;
			}
			return default;
		}

		/// <summary>All components assignable to T on this object and its parents.</summary>
		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<T> result = new List<T>();
			for (Transform t = transform; t is not null; t = t.m_Parent)
			{
				if (!includeInactive && !t.m_GameObject.activeInHierarchy)
					continue;
				foreach (Component component in t.m_GameObject.m_Components)
				{
					if (!component.m_Destroyed && component is T match)
						result.Add(match);
				}
			}
			return result.ToArray();
		}

		/// <summary>Components assignable to T on this object and its children (self first, then depth-first).</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
	}

	/// <summary>A component that can be enabled and disabled.</summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// <summary>Whether the behaviour is enabled; enabling it on an active object calls OnEnable.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (!value)
					m_Live = false;
				else if (m_Awoken && !m_Live && m_GameObject.activeInHierarchy)
				{
					m_Live = true;
					Messages.Call(this, "OnEnable");
				}
			}
		}
	}

	/// <summary>The base class of scripts.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine at once up to its first yield; the host steps it each frame after that.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return SceneRegistry.StartCoroutine(this, routine);
		}
	}

	/// <summary>A running coroutine; yield it to wait until it finishes.</summary>
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_Owner;
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		Coroutine m_WaitingFor;
		internal bool m_Done;
		internal int m_LastFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Stack.Push(routine);
		}

		/// <summary>Advances the routine to its next yield that waits.</summary>
		internal void Step()
		{
			m_LastFrame = Time.frameCount;
			while (!m_Done)
			{
				if (m_Owner.m_Destroyed)
				{
					m_Done = true;
					return;
				}
				if (m_WaitingFor is not null)
				{
					if (!m_WaitingFor.m_Done)
						return;
					m_WaitingFor = null;
				}
				IEnumerator top = m_Stack.Peek();
				if (!top.MoveNext())
				{
					m_Stack.Pop();
					m_Done = m_Stack.Count == 0;
					continue;
				}
				object yielded = top.Current;
				if (yielded is IEnumerator nested)
					m_Stack.Push(nested);
				else if (yielded is Coroutine other)
					m_WaitingFor = other;
				else
					return;
			}
		}
	}
}
