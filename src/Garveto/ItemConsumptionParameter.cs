namespace Garveto
{
	/// <summary>
	/// The parameter of a consumable item.
	/// </summary>
	public class ItemConsumptionParameter
	{
		private MstItemConsumptionData.Param m_masterData;

		/// <summary>
		/// The item's row.
		/// </summary>
		public MstItemConsumptionData.Param masterData
		{
			get
			{
				return m_masterData;
			}
		}

		/// <summary>
		/// The parameter of the row.
		/// </summary>
		public ItemConsumptionParameter(MstItemConsumptionData.Param masterData)
		{
			m_masterData = masterData;
		}
	}
}
