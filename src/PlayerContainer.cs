/*
 * Maps the player's state to and from JSON using Newtonsoft.Json property names. PlayerToContainer
 * copies PlayerProfile.CurrentPlayer into a new container and can escape non-ASCII name characters
 * for saving. ToJson serializes the container, and LoadPlayerDataFromString rebuilds one from
 * server text. HospitalId, IsPayer and IsCheater are carried in the JSON but are not filled from
 * the profile here.
 */
using Newtonsoft.Json;
using UnityEngine;

public class PlayerContainer {
    [JsonProperty("player_name")]
    public string PlayerName;
    [JsonProperty("hospital")]
    public string HospitalId;
    [JsonProperty("money")]
    public long Money;
    [JsonProperty("premium_money")]
    public long PremiumMoney;
    [JsonProperty("exp")]
    public long Exp;
    [JsonProperty("level")]
    public int Level;
    [JsonProperty("reputation")]
    public int Reputation;

    [JsonProperty("id")]
    public string PlayerId;
    [JsonProperty("friendly_id")]
    public string FriendlyId;
    [JsonProperty("is_payer")]
    public bool IsPayer;
    [JsonProperty("is_cheater")]
    public bool IsCheater;
    [JsonProperty("device_id")]
    public string DeviceId;

    public PlayerContainer(){
    }

    public string ToJson(){
        return JsonConvert.SerializeObject(this);
    }

    public static PlayerContainer LoadPlayerDataFromString(string serverData) {
        // Null or empty input yields null instead of an empty container, so callers must
        // null-check the result.
        if (serverData == null || serverData.Length == 0) {
            return null;
        }
        PlayerContainer playerContainer = new PlayerContainer();
        // PopulateObject only overwrites fields present in the JSON; absent keys keep their
        // defaults, such as null strings and zero money.
        JsonConvert.PopulateObject(serverData, playerContainer);
        return playerContainer;
    }

    public static PlayerContainer PlayerToContainer(bool prepareForSave){
        PlayerProfile playerProfile = PlayerProfile.CurrentPlayer;
        if (playerProfile == null) {
            Debug.LogWarning("Couldn't find player to serialize to container!");
            return null;
        }
        PlayerContainer playerContainer = new PlayerContainer();
        // With prepareForSave true the name goes through StringUtil.EncodeNonAsciiCharacters;
        // PlayerLeaderboardListItem turns names back with the matching decode call.
        if (prepareForSave) {
            string name = StringUtil.EncodeNonAsciiCharacters(PlayerProfile.CurrentPlayer.Name);
            playerContainer.PlayerName = name;
        } else {
            playerContainer.PlayerName = PlayerProfile.CurrentPlayer.Name;
        }
        playerContainer.Money = playerProfile.Money;
        playerContainer.PremiumMoney = playerProfile.PremiumMoney;
        playerContainer.Exp = playerProfile.Experience;
        playerContainer.Level = playerProfile.Level;
        playerContainer.Reputation = playerProfile.Reputation;
        playerContainer.FriendlyId = playerProfile.FriendlyId;
        playerContainer.PlayerId = playerProfile.Id;
        playerContainer.DeviceId = playerProfile.DeviceId;
        return playerContainer;
    }
}
