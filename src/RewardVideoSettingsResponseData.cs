using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// Data container for reward video settings.
/// </summary>
public class RewardVideoSettingsResponseData : DataContainer
{
	[JsonProperty("rv_diamond_reward", NullValueHandling=NullValueHandling.Ignore)]
	public int? RVDiamondReward;

	[JsonProperty("reward_videos_number")]
	[JsonConverter(typeof(DefaultUnknownEnumConverter), RewardVideoType.UNKNOWN)] // We need the default 0 because it's a serialized dictionary's key
	public Dictionary<RewardVideoType, int> MaxVideosPerType;

	[JsonProperty("blueprints_rv_enabled")]
	public bool BlueprintsRVEnabled;

	[JsonProperty("claim_all_rv_enabled")]
	public bool? ClaimAllRVEnabled;

	[JsonConstructor]
	public RewardVideoSettingsResponseData() {}
}
