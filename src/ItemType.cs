	/// <summary>
	/// Three item kinds numbered from zero: HEALTH_BAG, HAND_GRENADE, LANDMINE.
	/// </summary>
	public enum ItemType
	{
		HEALTH_BAG,
		HAND_GRENADE,
		LANDMINE
	}
