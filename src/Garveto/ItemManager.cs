namespace Garveto
{
	/// <summary>
	/// Makes items from their master data.
	/// </summary>
	public class ItemManager : SingletonMonoBehaviour<ItemManager>
	{
		/// <summary>
		/// The item of the id with its category's parameter, or null for an id the data lacks.
		/// </summary>
		public Item GetItem(string itemId)
		{
			switch(ItemCommon.GetCategory(itemId))
			{
				case ItemCategory.Consumption:
					MstItemConsumptionData.Param param = SingletonMonoBehaviour<MasterDataManager>.instance.GetItemConsumptionData(itemId);
					return param == null ? null : new Item(new ItemConsumptionParameter(param));
			}
			return null;
		}
	}
}
