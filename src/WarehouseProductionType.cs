/// <summary>
/// Four production kinds numbered 0 to 3; Regular is the explicit zero default.
/// </summary>
public enum WarehouseProductionType {
	Regular = 0,
	CraftSlots,
	InstantBoosters,
	TimedBoosters
}
