using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Extensions used across the project.
	/// </summary>
	public static class ExtensionMethods
	{
		/// <summary>
		/// True for a null or empty string.
		/// </summary>
		public static bool IsNullOrEmpty(this string value)
		{
			return string.IsNullOrEmpty(value);
		}

		/// <summary>
		/// True for a null or empty collection.
		/// </summary>
		public static bool IsNullOrEmpty<T>(this ICollection<T> list)
		{
			return list == null || list.Count == 0;
		}

		/// <summary>
		/// Calls the action when it is set.
		/// </summary>
		public static void Call(this Action action)
		{
			if(action != null)
			{
				action();
			}
		}

		/// <summary>
		/// Finds a descendant by name, depth first, inactive ones included; null when there is none.
		/// </summary>
		public static GameObject FindInChildren(this GameObject gameObject, string name)
		{
			Transform transform = gameObject.transform;
			for(int i=0; i<transform.childCount; ++i)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if(child.name == name)
				{
					return child;
				}
				GameObject found = child.FindInChildren(name);
				if(found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
