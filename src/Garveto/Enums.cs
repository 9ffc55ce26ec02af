namespace Garveto
{
	/// <summary>
	/// The six parts of the day, in the order their lengths stand in Common.GAMETIME_SECOND.
	/// </summary>
	public enum WTimeZone
	{
		Noon,
		Evening_Noon,
		Evening_Night,
		Night,
		Early_Morning_Night,
		Early_Morning_Noon,
	}

	/// <summary>
	/// The day and night sides that fields and shops follow.
	/// </summary>
	public enum FTimeZone
	{
		Noon,
		Night,
	}

	/// <summary>
	/// Logical buttons, in the order of the key map slots in the config.
	/// </summary>
	public enum KeyConfig
	{
		Circle,
		Cross,
		Square,
		Triangle,
		L1,
		R1,
		L2,
		R2,
		Start,
		KeyW,
		KeyD,
		KeyA,
		KeyS,
		KeySpace,
		KeyK,
		KeyJ,
		KeyH,
		KeyI,
		KeyU,
		KeyO,
		KeyY,
		Key1,
		KeyM,
		KeyN,
		KeyP,
	}

	/// <summary>
	/// Named event values, outside the range of the numbered ones.
	/// </summary>
	public enum EventValue
	{
		ARTIFACT_CAMP_MIN = 3000,
		CAMP_GUARD_SPECIAL_EFFECT_ENABLE = 3001,
		FIELD_MOVE_SPEED_UP = 3002,
		FIELD_SCAN_ENABLE = 3003,
		FIELD_AIRSHIP_CALL_ENABLE = 3004,
		FIELD_MINIMAP_ENABLE = 3005,
	}

	/// <summary>
	/// What GameManager tells the field's managers.
	/// </summary>
	public enum Notification
	{
		EventStart,
		EventEnd,
	}

	/// <summary>
	/// Game difficulty.
	/// </summary>
	public enum Difficulty
	{
		Easy,
		Normal,
		Hard,
	}

	/// <summary>
	/// Whether the party rides its machines: as each one was saved, all off, or all on.
	/// </summary>
	public enum MachineryState
	{
		Default,
		Deplaning,
		Boarding,
	}

	/// <summary>
	/// Sound effects.
	/// </summary>
	public enum SeKey
	{
		NextDesc,
		Close,
	}

	/// <summary>
	/// Text languages; Invalid stands for the game's current one.
	/// </summary>
	public enum Language
	{
		Invalid,
		Japanese,
		English,
	}

	/// <summary>
	/// Static resources are kept once loaded; dynamic ones are loaded on each request.
	/// </summary>
	public enum ResourcesLoadCategory
	{
		Static,
		Dynamic,
	}

	/// <summary>
	/// Item categories, told apart by the item id's prefix.
	/// </summary>
	public enum ItemCategory
	{
		Invalid,
		Consumption,
		Weapon,
		Armor,
		Material,
	}
}
