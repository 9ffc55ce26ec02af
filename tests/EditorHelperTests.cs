/*
 * Checks the editor helper components and the console entry point against a loaded FieldScene,
 * reading results from scene objects, captured console streams and recorded gizmo draws. Each test
 * loads its own scene, then steps frames with TestScene.Frame to run start-up and per-frame code
 * before it checks state. The entry-point test replaces the process-wide Console streams and puts
 * fresh standard streams back in a finally block, so later tests write to the real console again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Garveto;
using Garveto.Example;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Garveto.Tests
{
	public class EditorHelperTests
	{
		[Fact]
		public void StartBuildsTheSceneAndRunsAFramePerLine()
		{
			StringWriter output = new StringWriter();
			StringWriter error = new StringWriter();
			Console.SetOut(output);
			Console.SetError(error);
			// One key name per line and one frame per line, so the blank middle line still gives a
			// frame; the frame 1 and frame 3 checks below depend on this.
			Console.SetIn(new StringReader("UpArrow\n\nJoystickButton2\n"));
			try
			{
				Assert.Equal(0, Program.Main(new[] { "--tutorial", "TU_0001" }));
				// --tutorial without an id is rejected with exit code 2, and the usage text goes
				// to the error stream, not the output.
				Assert.Equal(2, Program.Main(new[] { "--tutorial" }));
				Assert.StartsWith("usage:", error.ToString());
				// A new reader is needed because the first run used up the earlier one. UpArrow
				// comes first, so the bad key is reached partway through the run.
				Console.SetIn(new StringReader("UpArrow\nNoSuchKey\n"));
				Assert.Equal(2, Program.Main(new string[0]));
				// EndsWith rather than Equal, because the error writer still holds the usage text
				// from the call before.
				Assert.EndsWith("unknown key: NoSuchKey" + Environment.NewLine, error.ToString());
			}
			finally
			{
				// Without this, the test's StringWriters would stay the process console for every
				// later test; AutoFlush keeps their output from sitting in a buffer.
				Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
				Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
			}
			// The StringWriter keeps its text after being swapped out, so the output can be read
			// once the real streams are back.
			string[] lines = output.ToString().Split('\n');
			Assert.Contains("jump links: 10 points", lines);
			Assert.Contains(lines, line => line.StartsWith("frame 1: walker (0.75, 0.00, 1.30)") && line.Contains("Normal \"Tilt the stick to walk.\""));
			Assert.Contains(lines, line => line.StartsWith("frame 3:") && line.Contains("\"Hold R2 to walk faster.\""));
		}

		[Fact]
		public void EditorScriptParameterHidesByQualityAtStartAndOnChange()
		{
			FieldScene scene = TestScene.Load();
			EditorScriptParameter parameter = scene.editorScriptParameter;
			Assert.True(parameter.gameObject.activeSelf);
			// With the default deleteConditions, dropping to Middle is enough to hide the object.
			parameter.conditions = EditorScriptParameter.Conditions.Middle;
			Assert.False(parameter.gameObject.activeSelf);
			// Raising the threshold to Under_Middle_Quality puts Middle no longer under it, so
			// assigning Middle again brings the object back.
			parameter.deleteConditions = EditorScriptParameter.DeleteConditions.Under_Middle_Quality;
			parameter.conditions = EditorScriptParameter.Conditions.Middle;
			Assert.True(parameter.gameObject.activeSelf);
			// With deleteWhenBuild off, even Low leaves the object active.
			parameter.deleteWhenBuild = false;
			parameter.conditions = EditorScriptParameter.Conditions.Low;
			Assert.True(parameter.gameObject.activeSelf);

			// A new component with default conditions and deleteWhenBuild on hides its object on
			// its first frame, with no setter involved.
			GameObject always = new GameObject("always");
			EditorScriptParameter allQuality = always.AddComponent<EditorScriptParameter>();
			allQuality.deleteWhenBuild = true;
			TestScene.Frame();
			Assert.False(always.activeSelf);
		}

		[Fact]
		public void FixSceneMarkerRemovesItselfAndHideWhenPlayHidesOnStart()
		{
			// Loading with FieldScene.Load leaves Start unrun, so hideWhenPlay is still active
			// before the first frame.
			FieldScene scene = FieldScene.Load(FieldScene.DEFAULT_SCENE);
			GameObject marker = scene.fixSceneMarker.gameObject;
			Assert.True(scene.hideWhenPlay.gameObject.activeSelf);
			TestScene.Frame();
			// Unity's overloaded == reports the destroyed component as null. The GameObject it sat
			// on stays alive and active, so only the component was removed.
			Assert.True(scene.fixSceneMarker == null);
			Assert.True(marker != null && marker.activeSelf);
			Assert.False(scene.hideWhenPlay.gameObject.activeSelf);
		}

		[Fact]
		public void BuildJumpPointLinksLedgesOneWayAndRebuildsWithoutStacking()
		{
			FieldScene scene = TestScene.Load();
			JumpPointCreator creator = scene.jumpPointCreator;
			creator.BuildJumpPoint(2);
			creator.BuildJumpPoint(2);
			// Two build calls still leave three children, so the second build replaced its links
			// object instead of adding another.
			Assert.Equal(3, creator.transform.childCount);
			Transform links = creator.transform.FindChild("links");
			// Only five of the ten children carry an OffMeshLink; the loop below skips the others.
			Assert.Equal(10, links.childCount);
			List<OffMeshLink> offMeshLinks = new List<OffMeshLink>();
			for(int i=0; i<links.childCount; ++i)
			{
				OffMeshLink link = links.GetChild(i).gameObject.GetComponent<OffMeshLink>();
				if(link != null) offMeshLinks.Add(link);
			}
			Assert.Equal(5, offMeshLinks.Count);
			foreach(OffMeshLink link in offMeshLinks)
			{
				Assert.False(link.biDirectional);
				// The area matches the 2 passed to BuildJumpPoint.
				Assert.Equal(2, link.area);
				Assert.Equal("linkEnd", link.endTransform.name);
				// The pairs keep the same place along both ledges.
				Assert.Equal(link.startTransform.position.x, link.endTransform.position.x, 3);
			}
		}

		[Fact]
		public void BuildJumpPointLogsAnErrorOnABadStructure()
		{
			FieldScene scene = TestScene.Load();
			// An extra child under the creator breaks the structure BuildJumpPoint expects.
			new GameObject("extra").transform.parent = scene.jumpPointCreator.transform;
			List<string> errors = new List<string>();
			// Only Error-type messages are kept, so warnings or logs from the build do not affect
			// the count.
			LogCallback log = (condition, stackTrace, type) => { if(type == LogType.Error) errors.Add(condition); };
			Application.logMessageReceived += log;
			scene.jumpPointCreator.BuildJumpPoint(2);
			// The handler is removed before the asserts, so a failing assert does not leave it
			// attached to the global log event.
			Application.logMessageReceived -= log;
			Assert.Single(errors);
			Assert.EndsWith("JumpPoint", errors[0]);
			Assert.Null(scene.jumpPointCreator.transform.FindChild("links"));
		}

		[Fact]
		public void GizmoWarpPointDrawsFromPositionFacingAndScale()
		{
			FieldScene scene = TestScene.Load();
			scene.gizmoWarpPoint.transform.localScale = new Vector3(2, 2, 2);
			List<GizmoDraw> draws = EngineHost.DrawGizmos();
			Assert.Equal(new[] { "WireCube", "WireCube", "Ray", "Ray", "Ray", "Ray", "Ray", "Ray" }, draws.ConvertAll(draw => draw.kind).ToArray());
			// The draw scale is the magnitude of the localScale vector: (2,2,2) gives 2√3 ≈ 3.464,
			// not 2.
			float scale = new Vector3(2, 2, 2).magnitude;
			Assert.Equal(Color.red, draws[0].color);
			// The outer red cube is 0.5·scale wide and 0.01·scale tall (its to value). Its centre
			// sits half that height, 0.005·scale, above the object at (3, 0, 3).
			TestScene.Near(new Vector3(3, 0.005f * scale, 3), draws[0].from);
			TestScene.Near(new Vector3(0.5f * scale, 0.01f * scale, 0.5f * scale), draws[0].to);
			// The second cube is half as wide, 0.25·scale.
			TestScene.Near(new Vector3(0.25f * scale, 0.01f * scale, 0.25f * scale), draws[1].to);
			// Facing +x (turned 90 degrees), the arrow points along x from half a scale up.
			TestScene.Near(new Vector3(3, 0.5f * scale, 3), draws[2].from);
			TestScene.Near(new Vector3(0.4f * scale, 0, 0), draws[2].to);
			// The second ray drops 0.5·scale straight down from the arrow's start.
			TestScene.Near(new Vector3(0, -0.5f * scale, 0), draws[3].to);
			// The arrow head starts at the tip, 0.4·scale along x. Its ray (-0.2, 0, -0.12) is not
			// multiplied by scale.
			TestScene.Near(new Vector3(3 + 0.4f * scale, 0.5f * scale, 3), draws[4].from);
			TestScene.Near(new Vector3(-0.2f, 0, -0.12f), draws[4].to);
		}

		[Fact]
		public void NavMeshDrawerTakesTheTriangulationOnStartAndEnable()
		{
			FieldScene scene = TestScene.Load();
			Mesh mesh = scene.navMeshDrawer.GetComponent<MeshFilter>().mesh;
			Assert.Equal(FieldScene.FLOOR_VERTICES, mesh.vertices);
			Assert.Equal(FieldScene.FLOOR_INDICES, mesh.triangles);
			Assert.Same(mesh, scene.navMeshDrawer.GetComponent<MeshCollider>().sharedMesh);
			scene.navMeshDrawer.gameObject.SetActive(false);
			scene.navMeshDrawer.gameObject.SetActive(true);
			// Disabling and enabling builds a new Mesh instance instead of refilling the old one.
			Assert.NotSame(mesh, scene.navMeshDrawer.GetComponent<MeshFilter>().mesh);
		}

		[Fact]
		public void ProbeCreateAreaGivesItsRenderersWorldBounds()
		{
			FieldScene scene = TestScene.Load();
			scene.probeCreateArea.transform.position = new Vector3(5, 1, 0);
			Bounds bounds = scene.probeCreateArea.GetBounds();
			TestScene.Near(new Vector3(5, 1, 0), bounds.center);
			TestScene.Near(new Vector3(4, 2, 4), bounds.size);
		}
	}
}
