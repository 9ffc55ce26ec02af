// Stand-in for the Unity engine: cameras and UI canvases.
namespace UnityEngine
{
	/// <summary>A camera.</summary>
	public class Camera : Behaviour
	{
		/// <summary>Vertical field of view in degrees.</summary>
		public float fieldOfView { get; set; } = 60f;
		/// <summary>Distance of the far clipping plane.</summary>
		public float farClipPlane { get; set; } = 1000f;

		/// <summary>The first enabled camera on an active object tagged "MainCamera", in scene order; null if none.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in SceneRegistry.AllObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy)
						continue;
					foreach (Component component in go.m_Components)
					{
						if (component is Camera camera && !camera.m_Destroyed && camera.enabled)
							return camera;
					}
				}
				return null;
			}
		}
	}

	/// <summary>The root of a UI hierarchy.</summary>
	public class Canvas : Behaviour
	{
		/// <summary>True when no parent object has a Canvas.</summary>
		public bool isRootCanvas
		{
			get
			{
				for (Transform t = transform.m_Parent; t is not null; t = t.m_Parent)
				{
					if (t.m_GameObject.GetComponent<Canvas>() is not null)
						return false;
				}
				return true;
			}
		}
	}
}
