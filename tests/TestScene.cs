using System.Collections.Generic;
using Garveto;
using Garveto.Example;
using UnityEngine;
using Xunit;

// The game's singletons are static: tests run one after another, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garveto.Tests
{
	/// <summary>
	/// Builds the example's scene and runs frames.
	/// </summary>
	public static class TestScene
	{
		public static FieldScene Load(string sceneName = FieldScene.DEFAULT_SCENE)
		{
			FieldScene scene = FieldScene.Load(sceneName);
			Frame();
			return scene;
		}

		public static void Frame(params KeyCode[] keys)
		{
			EngineHost.SetInput(keys);
			EngineHost.RunFrame(Program.FRAME_TIME);
		}

		/// <summary>
		/// Ends this frame and holds the keys in the next, as its scripts will read them.
		/// </summary>
		public static void Next(params KeyCode[] keys)
		{
			EngineHost.RunFrame(Program.FRAME_TIME);
			EngineHost.SetInput(keys);
		}

		/// <summary>
		/// Changes the active scene as the game's scene loading does, keeping the objects.
		/// </summary>
		public static void Switch(string sceneName)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
			Frame();
		}

		public static void Near(Vector3 expected, Vector3 actual)
		{
			Assert.True(expected == actual, expected + " != " + actual);
		}

		public static GameManager gm
		{
			get { return SingletonMonoBehaviour<GameManager>.instance; }
		}

		public static SaveDataManager save
		{
			get { return SingletonMonoBehaviour<SaveDataManager>.instance; }
		}

		/// <summary>
		/// A field character with the parameter, placed under the manager's list when given.
		/// </summary>
		public static FieldCharacter Character(CharacterParameter parameter, List<FieldCharacter> list = null)
		{
			FieldCharacter character = new GameObject(parameter.m_characterId).AddComponent<FieldCharacter>();
			FieldScene.Set(character, "m_parameter", parameter);
			if(list != null)
			{
				list.Add(character);
			}
			return character;
		}
	}
}
