/// <summary>
/// Shop button values; Props is the only member, set to 1.
/// </summary>
public enum ShopButtons {
	Props = 1
}
