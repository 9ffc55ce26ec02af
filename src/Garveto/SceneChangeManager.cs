using UnityEngine;
using UnityEngine.SceneManagement;

namespace Garveto
{
	/// <summary>
	/// Changes scenes through the engine's scene loading. World map scenes' names begin with "mw_",
	/// the second world map's with "mw_0002".
	/// </summary>
	public class SceneChangeManager : SingletonMonoBehaviour<SceneChangeManager>
	{
		/// <summary>
		/// The kind of scene changed to.
		/// </summary>
		public enum Scene
		{
			Main,
		}

		/// <summary>
		/// How the screen fades over the change.
		/// </summary>
		public enum FadeType
		{
			Black,
		}

		/// <summary>
		/// The active scene's name.
		/// </summary>
		public static string currentSceneName
		{
			get
			{
				return SceneManager.GetActiveScene().name;
			}
		}

		/// <summary>
		/// The active scene is a world map.
		/// </summary>
		public static bool isWorldMap
		{
			get
			{
				return currentSceneName.StartsWith("mw_");
			}
		}

		/// <summary>
		/// The active scene is the second world map.
		/// </summary>
		public static bool isWorldMap2
		{
			get
			{
				return currentSceneName.StartsWith("mw_0002");
			}
		}

		private string m_changeSceneName;

		/// <summary>
		/// A scene asked for has not loaded yet.
		/// </summary>
		public bool isChanging
		{
			get
			{
				return m_changeSceneName != null && m_changeSceneName != currentSceneName;
			}
		}

		/// <summary>
		/// Loads the scene. The fade is the renderer's, which is not rebuilt here.
		/// </summary>
		public void ChangeScene(string sceneName, Scene scene, FadeType fadeType, bool isFadeIn)
		{
			m_changeSceneName = sceneName;
			SceneManager.LoadScene(sceneName);
		}
	}
}
