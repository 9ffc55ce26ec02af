namespace Garveto
{
	/// <summary>
	/// The enemies in the field.
	/// </summary>
	public class FieldEnemyManager : FieldCharacterManager<FieldEnemyManager>
	{
	}
}
