// Stand-in for the Unity engine: plays the part of the engine's player loop for the program that hosts the scripts.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

namespace UnityEngine
{
	/// <summary>One drawing recorded during the gizmo pass.</summary>
	public struct GizmoDraw
	{
		/// <summary>"WireCube" or "Ray".</summary>
		public string kind;
		/// <summary>Gizmos.color at the time of the call.</summary>
		public Color color;
		/// <summary>The cube's center or the ray's start.</summary>
		public Vector3 from;
		/// <summary>The cube's size or the ray's direction.</summary>
		public Vector3 to;
	}

	/// <summary>The player loop: loads scenes, runs frames, feeds input and runs the gizmo pass.</summary>
	public static class EngineHost
	{
		/// <summary>Clears the scene and makes sceneName active; the caller then builds the objects.</summary>
		public static void LoadScene(string sceneName, Vector3[] navMeshVertices = null, int[] navMeshIndices = null)
		{
			SceneRegistry.Clear();
			Input.Reset();
			Time.Reset();
			Gizmos.color = Color.white;
			SceneRegistry.s_ActiveScene = sceneName;
			NavMesh.s_Vertices = navMeshVertices is null ? new Vector3[0] : (Vector3[])navMeshVertices.Clone();
			NavMesh.s_Indices = navMeshIndices is null ? new int[0] : (int[])navMeshIndices.Clone();
		}

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, destroys, scene load.</summary>
		public static void RunFrame(float deltaTime)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = deltaTime;
			Time.deltaTime = deltaTime * Time.timeScale;
			try
			{
				RunStarts();
				SendToStarted("Update");
				SceneRegistry.StepCoroutines();
				SendToStarted("LateUpdate");
				SceneRegistry.FlushDestroys();
				if (SceneRegistry.s_PendingScene is not null)
				{
					SceneRegistry.s_ActiveScene = SceneRegistry.s_PendingScene;
					SceneRegistry.s_PendingScene = null;
				}
			}
			finally
			{
				Input.EndFrame();
			}
		}

		static void RunStarts()
		{
			bool startedAny = true;
			while (startedAny)
			{
				startedAny = false;
				foreach (Component component in SceneRegistry.ActiveComponents())
				{
					if (component.m_Started || !SceneRegistry.IsRunning(component))
						continue;
					component.m_Started = true;
					startedAny = true;
					Messages.Call(component, "Start");
				}
			}
		}

		static void SendToStarted(string message)
		{
			foreach (Component component in SceneRegistry.ActiveComponents())
			{
				if (component.m_Started && SceneRegistry.IsRunning(component))
					Messages.Call(component, message);
			}
		}

		/// <summary>The keys held from now on (replaces the previous set).</summary>
		public static void SetInput(IEnumerable<KeyCode> heldKeys)
		{
			Input.s_Held = heldKeys is null ? new HashSet<KeyCode>() : new HashSet<KeyCode>(heldKeys);
		}

		/// <summary>Calls OnDrawGizmos on every component of every active object and returns what was drawn.</summary>
		public static List<GizmoDraw> DrawGizmos()
		{
			List<GizmoDraw> drawn = new List<GizmoDraw>();
			Gizmos.s_Recording = drawn;
			try
			{
				foreach (Component component in SceneRegistry.ActiveComponents())
				{
					if (component.m_Destroyed || !component.m_GameObject.activeInHierarchy)
						continue;
					Gizmos.color = Color.white;
					Messages.Call(component, "OnDrawGizmos");
				}
			}
			finally
			{
				Gizmos.s_Recording = null;
			}
			return drawn;
		}
	}
}
