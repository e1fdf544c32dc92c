/// <summary>
/// Names three gear rarities, with underlying values 0 for Common to 2 for Rare.
/// </summary>
public enum GearRarity {
	Common,
	Uncommon,
	Rare
}
