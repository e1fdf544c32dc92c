/// <summary>
/// Claim effect kinds numbered 0 to 4, starting at Coin.
/// </summary>
public enum ClaimVFXType {
	Coin = 0,
	Heart,
	Diamond,
	Star,
	RoomStorage
}
