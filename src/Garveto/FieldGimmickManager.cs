using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The field's gimmicks: the save point and panel the party stands on, the machinery condition
	/// of the gimmick area it is in, and the airship.
	/// </summary>
	public class FieldGimmickManager : SingletonMonoBehaviour<FieldGimmickManager>
	{
		[SerializeField] private ExcelDefine.MachineryCondition m_machineryCondition;

		/// <summary>
		/// The party is inside a save point.
		/// </summary>
		public bool isSavePointEnter
		{
			get;
			set;
		}

		/// <summary>
		/// The party stands on a panel.
		/// </summary>
		public bool isPanelHit
		{
			get;
			set;
		}

		/// <summary>
		/// The airship in the field, or null.
		/// </summary>
		public FieldCharacter airShip
		{
			get;
			set;
		}

		/// <summary>
		/// The machinery condition of the gimmick area the party is in.
		/// </summary>
		public ExcelDefine.MachineryCondition GetMachineryCondition()
		{
			return m_machineryCondition;
		}

		/// <summary>
		/// Tells the airship.
		/// </summary>
		public void Notify(Notification notification)
		{
			if(airShip != null)
			{
				airShip.Notify(notification);
			}
		}
	}
}
