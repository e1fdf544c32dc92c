/// <summary>
/// Reward item quality: Regular is 0 and Rare follows as 1.
/// </summary>
public enum RewardItemQuality {
	Regular = 0,
	Rare
}
