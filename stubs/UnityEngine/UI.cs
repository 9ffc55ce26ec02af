// Stand-in for the Unity engine: the UI component types the scripts refer to.
namespace UnityEngine.EventSystems
{
	/// <summary>Base class of the UI components.</summary>
	public class UIBehaviour : MonoBehaviour
	{
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	/// <summary>A UI text label.</summary>
	public class Text : UIBehaviour
	{
		/// <summary>The displayed string.</summary>
		public string text { get; set; } = "";
		/// <summary>The text colour.</summary>
		public Color color { get; set; } = Color.white;
	}

	/// <summary>A UI image.</summary>
	public class Image : UIBehaviour
	{
		/// <summary>The displayed sprite.</summary>
		public Sprite sprite { get; set; }
	}

	/// <summary>Base of interactive UI controls.</summary>
	public class Selectable : UIBehaviour
	{
	}

	/// <summary>Scales a canvas to the screen.</summary>
	public class CanvasScaler : UIBehaviour
	{
	}
}
