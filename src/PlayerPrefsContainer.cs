/*
 * Moves tutorial progress, info-dialog and rating flags, and rewarded-video state between the live
 * game systems and a JSON snapshot. SavePlayerPrefs builds a new container and copies state in
 * from PlayerPrefsManager, TutorialManager and MobusiImplementation. InitPlayerPrefs, called on a
 * deserialized container, pushes the same fields back out. Most fields use
 * DefaultValueHandling.Ignore, so false and zero values are left out of the JSON and read back as
 * defaults.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class PlayerPrefsContainer{
    #region Dialogs
    [JsonProperty("rep_info_dialog_shown", DefaultValueHandling= DefaultValueHandling.Ignore)]
    public bool RepInfoDialogShown;
    [JsonProperty("gift_info_dialog_shown", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool GiftInfoDialogShown;
    [JsonProperty("alert_info_dialog_shown", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool AlertInfoDialogShown;
    [JsonProperty("decor_props_info_dialog_shown", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool DecorPropsInfoDialogShown;
    [JsonProperty("bins_info_dialog_shown", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool BinPropsInfoDialogShown;
    [JsonProperty("global_boosters_info_dialog_shown", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool GlobalBoosterInfoDialogShown;
    [JsonProperty("paint_shop_info_dialog_shown", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool PaintShopInfoDialogShown;
    [JsonProperty("player_hid_rate_us_dialog", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool PlayerHidRatingDialog;
    [JsonProperty("player_rated_game", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool PlayerRatedGame;
    [JsonProperty("next_show_rate_us_time", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long RatingDialogNextShowTime;
    #endregion

    #region TVs
    [JsonProperty("next_rv_time", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long NextRVTime;
    #endregion

    #region Tuts
    [JsonProperty("vip_tutorial_completed", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool VipTutorialCompleted;
    [JsonProperty("beauty_tutorial_completed", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool BeautyTutorialCompleted;
    #endregion



    /// <summary>
    /// These keep default handling because with Ignore an id or frame of 0 would be omitted and
    /// read back as the constructor's -1.
    /// </summary>
    [JsonProperty("last_tutorial_id")]
    public int LastTutId = -1;
    [JsonProperty("last_tutorial_frame")]
    public int LastTutFrame = -1;
    [JsonProperty("was_tutorial_active", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public bool WasTutActive;

    /// <summary>
    /// Enum keys pass through DefaultUnknownEnumConverter with RewardVideoType.MORE_BOOSTERS as its
    /// argument; an empty dictionary is still written, since Ignore drops only null for a reference
    /// type.
    /// </summary>
    [JsonProperty("rv_stored_by_type", DefaultValueHandling = DefaultValueHandling.Ignore), JsonConverter(typeof(DefaultUnknownEnumConverter), RewardVideoType.MORE_BOOSTERS)]
    public Dictionary<RewardVideoType, int> RvStoredByType = new Dictionary<RewardVideoType, int>();



    // Constructors
    [JsonConstructor]
    public PlayerPrefsContainer() {
        // Newtonsoft uses this constructor, so tutorial fields missing from the JSON stay -1.
        LastTutId = -1;
        LastTutFrame = -1;
    }

    /// <summary>
    /// Builds and returns a snapshot of current state; it writes nothing itself.
    /// </summary>
    public static PlayerPrefsContainer SavePlayerPrefs() {
        PlayerPrefsContainer playerPrefsContainer = new PlayerPrefsContainer();
        playerPrefsContainer.SaveDialogs();
        playerPrefsContainer.SaveTutorials();
        playerPrefsContainer.SaveRvs();
        return playerPrefsContainer;
    }

    /// <summary>
    /// Runs in the order dialogs, tutorials, rewarded videos; InitRvs drops its values when no
    /// MobusiImplementation instance exists yet.
    /// </summary>
    public void InitPlayerPrefs() {
        InitDialogs();
        InitTutorials();
        InitRvs();
    }

    #region Dialogs
    private void SaveDialogs() {
        RepInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.RepInfoDialogShownKey);
        GiftInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.GiftInfoDialogShownKey);
        AlertInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.AlertInfoDialogShownKey);
        DecorPropsInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.DecorPropsInfoDialogShownKey);
        BinPropsInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.BinPropsInfoDialogShownKey);
        PaintShopInfoDialogShown = PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.PaintShopDialogShownKey);
        // The rating flags and next show time use their own getters instead of the info-dialog key
        // lookup.
        PlayerHidRatingDialog = PlayerPrefsManager.GetHasPlayerHidRatingDialog();
        PlayerRatedGame = PlayerPrefsManager.GetHasPlayerRatedGame();
        RatingDialogNextShowTime = PlayerPrefsManager.GetRatingDialogNextShowTime();
    }

    private void InitDialogs(){
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.RepInfoDialogShownKey, RepInfoDialogShown);
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.GiftInfoDialogShownKey, GiftInfoDialogShown);
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.AlertInfoDialogShownKey, AlertInfoDialogShown);
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.DecorPropsInfoDialogShownKey, DecorPropsInfoDialogShown);
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.BinPropsInfoDialogShownKey, BinPropsInfoDialogShown);
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.PaintShopDialogShownKey, PaintShopInfoDialogShown);
        PlayerPrefsManager.SetHasPlayerHidRatingDialog(PlayerHidRatingDialog);
        PlayerPrefsManager.SetHasPlayerRatedGame(PlayerRatedGame);
        PlayerPrefsManager.SetRatingDialogNextShownTime(RatingDialogNextShowTime);
    }
    #endregion

    #region Tutorials
    private void SaveTutorials() {
        VipTutorialCompleted = PlayerPrefsManager.GetIsVipTutorialCompleted();
        BeautyTutorialCompleted = PlayerPrefsManager.GetIsBeautyTutorialCompleted();
        // Records the active tutorial position so InitTutorials can hand it to TutorialManager
        // after loading.
        LastTutId = TutorialManager.Instance.CurrentTutorialIndex;
        LastTutFrame = TutorialManager.Instance.CurrentTutorialFrame;
        WasTutActive = TutorialManager.Instance.IsGuidedTutorialActive;
    }

    private void InitTutorials() {
        PlayerPrefsManager.SetIsVipTutorialCompleted(VipTutorialCompleted);
        PlayerPrefsManager.SetIsBeautyTutorialCompleted(BeautyTutorialCompleted);
        // -1 means no tutorial was recorded, so TutorialManager's static loaded values are left
        // untouched.
        if (LastTutId != -1) {
            TutorialManager.LoadedTutId = LastTutId;
            TutorialManager.LoadedTutFrame = LastTutFrame;
            TutorialManager.WasTutActive = WasTutActive;
        }
    }
    #endregion

    #region Rewarded Video
    private void SaveRvs() {
        // Without an ad instance the rewarded-video fields keep their defaults, so Ignore leaves
        // NextRVTime out and the dictionary stays empty.
        if (MobusiImplementation.Instance == null) {
            return;
        }
        RvStoredByType = MobusiImplementation.Instance.AvailableRvs;
        // The time is stored as a Unix timestamp and turned back into a DateTime by InitRvs.
        NextRVTime = TimeManager.DateTimeToUnixTimeStamp(MobusiImplementation.Instance.NextRvTime);
    }

    private void InitRvs() {
        if (MobusiImplementation.Instance == null) {
            return;
        }

        // An omitted NextRVTime reads back as 0 and is converted as timestamp 0.
        MobusiImplementation.Instance.AvailableRvs = RvStoredByType;
        MobusiImplementation.Instance.NextRvTime = TimeManager.UnixTimeStampToDateTime(NextRVTime);

    }
    #endregion
}
