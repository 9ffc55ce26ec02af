// Stand-in for the Unity engine: the scene's object registry, lifetimes, messages and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Finds and calls the engine's messages (Awake, Update, ...) by name, cached per type.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Find(Type type, string message)
		{
			if (s_Cache.TryGetValue((type, message), out MethodInfo method))
				return method;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = type; t is not null && method is null; t = t.BaseType)
			{
				method = t.GetMethod(message, flags, null, Type.EmptyTypes, null);
				if (method is not null && method.IsGenericMethodDefinition)
					method = null;
			}
			s_Cache[(type, message)] = method;
			return method;
		}

		/// <summary>Calls the message if the component's class has it; exceptions propagate unwrapped.</summary>
		internal static object Call(Component component, string message)
		{
			MethodInfo method = Find(component.GetType(), message);
			return method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	/// <summary>The one place that knows the scene's objects.</summary>
	internal static class SceneRegistry
	{
		static readonly List<GameObject> s_Roots = new List<GameObject>();
		static readonly List<Object> s_PendingDestroy = new List<Object>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static int s_NextSerial;
		internal static string s_ActiveScene = "";
		internal static string s_PendingScene;

		internal static int NextSerial() => ++s_NextSerial;

		/// <summary>Adds a root, keeping the roots in creation order.</summary>
		internal static void AddRoot(GameObject go)
		{
			int index = s_Roots.Count;
			while (index > 0 && s_Roots[index - 1].m_Serial > go.m_Serial)
				index--;
			s_Roots.Insert(index, go);
		}

		internal static void RemoveRoot(GameObject go) => RemoveByReference(s_Roots, go);

		internal static void RemoveByReference<T>(List<T> list, T item) where T : class
		{
			int index = list.FindIndex(x => ReferenceEquals(x, item));
			if (index >= 0)
				list.RemoveAt(index);
		}

		/// <summary>All objects in scene order: roots in creation order, each depth-first.</summary>
		internal static List<GameObject> AllObjects()
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject root in s_Roots)
				AddTree(root.m_Transform, result);
			return result;
		}

		static void AddTree(Transform t, List<GameObject> result)
		{
			result.Add(t.m_GameObject);
			foreach (Transform child in t.m_Children)
				AddTree(child, result);
		}

		/// <summary>A snapshot of every component of every active object, in scene order.</summary>
		internal static List<Component> ActiveComponents()
		{
			List<Component> result = new List<Component>();
			foreach (GameObject go in AllObjects())
			{
				if (go.activeInHierarchy)
					result.AddRange(go.m_Components);
			}
			return result;
		}

		/// <summary>True when the component should get Start/Update/LateUpdate now.</summary>
		internal static bool IsRunning(Component component)
			=> !component.m_Destroyed && component.m_GameObject.activeInHierarchy && (component is not Behaviour behaviour || behaviour.m_Enabled);

		/// <summary>Awake (once ever), then OnEnable if the component is enabled and not already live.</summary>
		internal static void Wake(Component component)
		{
			if (!component.m_Awoken)
			{
				component.m_Awoken = true;
				Messages.Call(component, "Awake");
			}
			if (component.m_Destroyed || component.m_Live || !component.m_GameObject.activeInHierarchy)
				return;
			if (component is Behaviour behaviour && !behaviour.m_Enabled)
				return;
			component.m_Live = true;
			Messages.Call(component, "OnEnable");
		}

		/// <summary>Reacts to a change of an object's activeInHierarchy.</summary>
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool isActive = go.activeInHierarchy;
			if (isActive && !wasActive)
				Activate(go);
			else if (wasActive && !isActive)
				Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component component in go.m_Components.ToArray())
			{
				if (!go.activeInHierarchy)
					return;
				if (!component.m_Destroyed)
					Wake(component);
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				Activate(child.m_GameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (Component component in go.m_Components.ToArray())
			{
				if (!component.m_Live)
					continue;
				component.m_Live = false;
				Messages.Call(component, "OnDisable");
			}
			foreach (Transform child in go.m_Transform.m_Children)
				Deactivate(child.m_GameObject);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!Object.IsNull(obj))
				s_PendingDestroy.Add(obj);
		}

		internal static void FlushDestroys()
		{
			Object[] pending = s_PendingDestroy.ToArray();
			s_PendingDestroy.Clear();
			foreach (Object obj in pending)
				DestroyNow(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj))
				return;
			if (obj is GameObject go)
			{
				Transform parent = go.m_Transform.m_Parent;
				if (parent is null)
					RemoveRoot(go);
				else
					RemoveByReference(parent.m_Children, go.m_Transform);
				// No OnDisable or OnDestroy is sent to the destroyed object's components in this
				// stub, unlike Unity, which sends both when it destroys an object.
				MarkDestroyed(go);
			}
			else if (obj is Component component)
			{
				RemoveByReference(component.m_GameObject.m_Components, component);
				component.m_Live = false;
				component.m_Destroyed = true;
			}
			else
				obj.m_Destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (Component component in go.m_Components)
			{
				component.m_Live = false;
				component.m_Destroyed = true;
			}
			foreach (Transform child in go.m_Transform.m_Children)
				MarkDestroyed(child.m_GameObject);
		}

		internal static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				GameObject copy = CloneTree(go, null);
				copy.name = go.name + "(Clone)";
				Activate(copy);
				return copy;
			}
			if (original is Component component)
			{
				List<Component> source = component.m_GameObject.m_Components;
				int index = source.FindIndex(x => ReferenceEquals(x, component));
				GameObject copy = (GameObject)Instantiate(component.m_GameObject);
				return copy.m_Components[index];
			}
			Object clone = original.ShallowCopy();
			clone.m_Destroyed = false;
			clone.name = original.name + "(Clone)";
			return clone;
		}

		/// <summary>Copies an object and its children without sending any messages.</summary>
		static GameObject CloneTree(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.tag = source.tag;
			Transform sourceTransform = source.m_Transform;
			if (sourceTransform.GetType() != typeof(Transform))
				copy.AttachTransform((Transform)Activator.CreateInstance(sourceTransform.GetType(), true));
			Transform t = copy.m_Transform;
			t.m_LocalPosition = sourceTransform.m_LocalPosition;
			t.m_LocalRotation = sourceTransform.m_LocalRotation;
			t.m_LocalScale = sourceTransform.m_LocalScale;
			foreach (Component component in source.m_Components)
			{
				if (component is Transform || component.m_Destroyed)
					continue;
				// MemberwiseClone copies every field, non-serialized ones included, and leaves
				// references pointing into the source hierarchy; Unity's Instantiate copies only
				// serialized fields and points references inside the copied hierarchy at the
				// copies.
				Component clone = (Component)component.ShallowCopy();
				clone.m_GameObject = copy;
				clone.m_Awoken = false;
				clone.m_Live = false;
				clone.m_Started = false;
				copy.m_Components.Add(clone);
			}
			if (parent is not null)
				t.SetParentRaw(parent);
			foreach (Transform child in sourceTransform.m_Children)
				CloneTree(child.m_GameObject, t);
			return copy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(owner, routine);
			coroutine.Step();
			if (!coroutine.m_Done)
				s_Coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>Steps every coroutine that last ran in an earlier frame and whose owner is active.</summary>
		internal static void StepCoroutines()
		{
			foreach (Coroutine coroutine in s_Coroutines.ToArray())
			{
				if (coroutine.m_Done)
					continue;
				if (coroutine.m_Owner.m_Destroyed)
				{
					coroutine.m_Done = true;
					continue;
				}
				// A coroutine whose object is inactive waits here and resumes once the object is
				// active again, unlike Unity, where deactivating the object stops its coroutines
				// for good.
				if (coroutine.m_LastFrame < Time.frameCount && coroutine.m_Owner.m_GameObject.activeInHierarchy)
					coroutine.Step();
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		/// <summary>Destroys everything and forgets all pending work.</summary>
		internal static void Clear()
		{
			foreach (GameObject root in s_Roots.ToArray())
				DestroyNow(root);
			s_Roots.Clear();
			s_PendingDestroy.Clear();
			s_Coroutines.Clear();
			s_PendingScene = null;
		}
	}
}
