namespace Garveto
{
	/// <summary>
	/// Helpers on item ids.
	/// </summary>
	public static class ItemCommon
	{
		/// <summary>
		/// The category of an item id, by its prefix: IC_ consumption, IW_ weapon, IA_ armor, IM_ material.
		/// </summary>
		public static ItemCategory GetCategory(string itemId)
		{
			if(itemId.IsNullOrEmpty() == true) return ItemCategory.Invalid;
			if(itemId.StartsWith("IC_")) return ItemCategory.Consumption;
			if(itemId.StartsWith("IW_")) return ItemCategory.Weapon;
			if(itemId.StartsWith("IA_")) return ItemCategory.Armor;
			if(itemId.StartsWith("IM_")) return ItemCategory.Material;
			return ItemCategory.Invalid;
		}
	}
}
