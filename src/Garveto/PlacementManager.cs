namespace Garveto
{
	/// <summary>
	/// Places the floor's objects; the counts are those still being created.
	/// </summary>
	public class PlacementManager : SingletonMonoBehaviour<PlacementManager>
	{
		/// <summary>
		/// Objects still being created.
		/// </summary>
		public int creatingCount
		{
			get;
			set;
		}

		/// <summary>
		/// Non-player characters still being created.
		/// </summary>
		public int npcCreatingCount
		{
			get;
			set;
		}

		/// <summary>
		/// Enemy groups still being created.
		/// </summary>
		public int enemyGroupCreatingCount
		{
			get;
			set;
		}

		/// <summary>
		/// Enemies still being created.
		/// </summary>
		public int enemyCreatingCount
		{
			get;
			set;
		}
	}
}
