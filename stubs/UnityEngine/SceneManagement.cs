// Stand-in for the Unity engine: the active scene and requests to load another.
namespace UnityEngine.SceneManagement
{
	/// <summary>A scene.</summary>
	public struct Scene
	{
		internal Scene(string name) => this.name = name;
		/// <summary>The scene's name.</summary>
		public string name { get; }
	}

	/// <summary>Scene loading.</summary>
	public static class SceneManager
	{
		/// <summary>The active scene.</summary>
		public static Scene GetActiveScene() => new Scene(SceneRegistry.s_ActiveScene);
		/// <summary>Asks for a scene load; the host carries it out at the end of the current frame.</summary>
		public static void LoadScene(string sceneName) => SceneRegistry.s_PendingScene = sceneName;
	}
}
