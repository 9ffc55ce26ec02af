namespace Garveto
{
	/// <summary>
	/// The non-player characters in the field.
	/// </summary>
	public class FieldNpcManager : FieldCharacterManager<FieldNpcManager>
	{
	}
}
