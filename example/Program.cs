using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Garveto.Example
{
	/// <summary>
	/// The start: plays the engine's part. It builds the field scene, does the editor's part for the
	/// editor helpers, opens a tutorial when asked, then runs one frame for each line of standard
	/// input (the KeyCode names held in that frame) and prints one line of state per frame.
	/// Usage: Garveto.Example [--scene NAME] [--tutorial ID]
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Seconds that each frame lasts.
		/// </summary>
		public const float FRAME_TIME = 0.25f;

		/// <summary>
		/// Builds the scene, runs the editor pass and a frame for each input line.
		/// </summary>
		public static int Main(string[] args)
		{
			string sceneName = FieldScene.DEFAULT_SCENE;
			string tutorialId = null;
			for(int i=0; i<args.Length; i+=2)
			{
				// An option without its value is as wrong as an unknown one.
				switch(i + 1 < args.Length ? args[i] : null)
				{
					case "--scene": sceneName = args[i + 1]; break;
					case "--tutorial": tutorialId = args[i + 1]; break;
					default:
						Console.Error.WriteLine("usage: Garveto.Example [--scene NAME] [--tutorial ID]");
						return 2;
				}
			}
			FieldScene scene = FieldScene.Load(sceneName);
			foreach(string line in EditorPass(scene))
			{
				Console.WriteLine(line);
			}
			if(tutorialId != null)
			{
				scene.tutorialWindow.Open(tutorialId, true);
			}
			int frame = 0;
			string input;
			while((input = Console.In.ReadLine()) != null)
			{
				List<KeyCode> keys = new List<KeyCode>();
				foreach(string name in input.Split(new char[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					KeyCode key;
					if(Enum.TryParse<KeyCode>(name, true, out key) == false)
					{
						Console.Error.WriteLine("unknown key: " + name);
						return 2;
					}
					keys.Add(key);
				}
				Console.WriteLine(RunFrame(scene, ++frame, keys));
			}
			return 0;
		}

		/// <summary>
		/// What the editor does with the editor helpers, and what came out.
		/// </summary>
		public static List<string> EditorPass(FieldScene scene)
		{
			List<string> lines = new List<string>();
			scene.jumpPointCreator.BuildJumpPoint(2);
			Transform links = scene.jumpPointCreator.transform.FindChild("links");
			lines.Add("jump links: " + (links == null ? 0 : links.childCount) + " points");
			foreach(GizmoDraw draw in EngineHost.DrawGizmos())
			{
				lines.Add("gizmo " + draw.kind + " " + draw.from + " " + draw.to);
			}
			lines.Add("probe bounds: " + scene.probeCreateArea.GetBounds());
			lines.Add("nav mesh: " + scene.navMeshDrawer.GetComponent<MeshFilter>().mesh.triangles.Length / 3 + " triangles");
			return lines;
		}

		/// <summary>
		/// Runs one frame with the keys held, and tells the state after it.
		/// </summary>
		public static string RunFrame(FieldScene scene, int frame, List<KeyCode> keys)
		{
			EngineHost.SetInput(keys);
			EngineHost.RunFrame(FRAME_TIME);
			GameManager gameManager = scene.gameManager;
			string tutorial = scene.tutorialWindow == null || scene.tutorialWindow.showing == false
				? "closed"
				: (scene.tutorialWindow.IsBacklog() ? "Backlog" : "Normal") + " \"" + scene.tutorialText.text.Replace("\n", " ") + "\"";
			return string.Format(CultureInfo.InvariantCulture, "frame {0}: walker {1} play {2}s {3} tutorial {4}",
				frame, scene.walker.transform.position, gameManager.playTime, gameManager.GetWTimeZone(), tutorial);
		}
	}
}
