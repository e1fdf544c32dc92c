/*
 * Receives group settings from JSON: Newtonsoft.Json builds it through the marked empty
 * constructor, then fills the group id, reward video settings and named boolean flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class GroupSettingsResponseData : DataContainer
{
	[JsonProperty("group_id")]
	public string GroupId;

	[JsonProperty("reward_video_settings")]
	public RewardVideoSettingsResponseData RewardVideoSettings;

	[JsonProperty("misc_settings")]
	public Dictionary<string, bool> MiscSettings;

	[JsonConstructor]
	public GroupSettingsResponseData()
	{
	}
}
