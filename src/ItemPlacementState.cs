/// <summary>
/// Two item placement states: Free is 0 and ValidPlacement is 1.
/// </summary>
public enum ItemPlacementState {
	Free,
	ValidPlacement
}
