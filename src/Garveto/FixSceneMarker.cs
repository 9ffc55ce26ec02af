/*
 * Destroys only this component on Awake; its GameObject stays in the scene.
 */
using System;
using UnityEngine;

namespace Garveto
{
	public class FixSceneMarker : BaseMonoBehaviour
	{
		private void Awake()
		{
			UnityEngine.Object.Destroy(this);
		}
	}
}
