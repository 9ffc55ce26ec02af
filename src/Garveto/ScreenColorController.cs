namespace Garveto
{
	/// <summary>
	/// The screen's colour over the field, on the game root beside GameManager.
	/// </summary>
	public class ScreenColorController : BaseMonoBehaviour
	{
	}
}
