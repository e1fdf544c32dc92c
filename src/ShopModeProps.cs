/// <summary>
/// Five prop categories numbered 0 through 4, from Statues to Bins.
/// </summary>
public enum ShopModeProps {
	Statues = 0,
	Chairs = 1,
	Plants = 2,
	VendingMachines = 3,
	Bins = 4
}
