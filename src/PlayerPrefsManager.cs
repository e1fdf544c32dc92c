/*
 * Stores and reads the game's local settings, save data and one-off flags through Unity's
 * PlayerPrefs, with every key named by a public static string field. All writes pass through
 * SetOrClearValue, where a null value deletes the key, and all reads pass through GetValueOrNull,
 * which turns an absent key into null. Boolean flags are kept as presence: true writes "1", false
 * deletes the key, and the getters test only whether the key exists. Numbers are stored as decimal
 * strings and parsed back with fallbacks. Changes reach storage when Commit is called.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

public class PlayerPrefsManager {

	/// <summary>
	/// SetSavedPlayer keeps SavedGameChecksum in step with SavedPlayerKey unless it is told not to.
	/// </summary>
	public static string SavedGameKey = "saved_hospital";
	public static string SavedPlayerKey = "saved_player";
	public static string SavedLifetimeStats = "saved_lifetime_stats";
	public static string SavedGameChecksum = "saved_player_checksum";
	public static string SavedGameLogoutTimeKey = "logout_timestamp";

	public static string ShowGeneralTipsKey = "show_general_tips";

	public static string RepInfoDialogShownKey = "rep_info_dialog_shown";
	public static string GiftInfoDialogShownKey = "gift_info_dialog_shown";
	public static string AlertInfoDialogShownKey = "alert_info_dialog_shown";
	public static string DecorPropsInfoDialogShownKey = "decor_props_info_dialog_shown";
	public static string BinPropsInfoDialogShownKey = "bin_props_info_dialog_shown";
	public static string GlobalBoosterInfoDialogShownKey = "global_timed_booster_dialog_shown";
	public static string PaintShopDialogShownKey = "paint_shop_dialog_shown";
	/// <summary>
	/// Unlike the presence flags around it, this key holds a decimal count written by
	/// SetTimesGoogleLoginShown.
	/// </summary>
	public static string TimesGoogleLoginDialogShownKey = "times_google_login_dialog_shown";
	
	public static string PlayerHidRatingDialogKey = "player_hid_rating_dialog";
	public static string PlayerRatedGameKey = "player_rated_game";
	public static string RatingDialogNextShowTimeKey = "rating_dialog_next_show_timestamp";

	/// <summary>
	/// The audio keys mean sound on whenever any string is stored; see GetIsMusicMuted.
	/// </summary>
	public static string MusicAudioKey = "music_audio";
	public static string BackgroundAudioKey = "backoground_audio";
	public static string LanguageKey = "language";

	public static string WasLoggedInToGoogle = "was_logged_in_to_google";

	public static string VipTutorialCompletedKey = "vip_tutorial_completed";
	public static string BeautyTutorialCompletedKey = "beauty_tutorial_completed";
	public static string LastGameStartVersionKey = "last_game_version";
	public static string LastLeagueUpdateTimeKey = "last_league_update_time";
	
	public static string LocalPlayOnlyKey = "local_play_game";
	
	public static string LCALoadingSuccessfulKey = "LCA_loading_successful";
	public static string LCAFirstLaunchCompleteKey = "LCA_first_launch_complete";
	
	/// <summary>
	/// A local save counts as existing when the hospital key is present, whatever the player key or
	/// checksum hold.
	/// </summary>
	public static bool DoesLocalSaveExist ()
	{
		return IsValueSet (SavedGameKey);
	}
	
	public static void SetSavedHospital (string value)
	{
		SetOrClearValue (SavedGameKey, value);
	}
	
	public static string GetSavedHospital ()
	{
		return GetValueOrNull (SavedGameKey); 
	}
	
	/// <summary>
	/// The checksum is written only for non-null data when saveChecksum is true; clearing the
	/// player with null deletes the player key but leaves any earlier checksum key as it was.
	/// </summary>
	public static void SetSavedPlayer (string value, bool saveChecksum = true)
	{
		SetOrClearValue (SavedPlayerKey, value);
		
		if (value != null && saveChecksum) {
			SetSavedPlayerChecksum(value);
		}
	}
	
	public static string GetSavedPlayer ()
	{
		return GetValueOrNull (SavedPlayerKey);
	}
	
	/// <summary>
	/// A null input gives a null checksum, which deletes the checksum key.
	/// </summary>
	public static void SetSavedPlayerChecksum (string playerData)
	{
		string checksum = CalculatePlayerChecksum (playerData);
		SetOrClearValue (SavedGameChecksum, checksum);
	}
	
	public static string GetSavedPlayerChecksum ()
	{
		return GetValueOrNull(SavedGameChecksum);
	}
	
	/// <summary>
	/// Hashes the UTF-8 bytes of the data with MD5, then decodes the 16 hash bytes as UTF-8 text,
	/// so the result is not a hex string. A null input gives null.
	/// </summary>
	public static string CalculatePlayerChecksum (string playerData)
	{
		if (playerData == null) {
			return null;
		}
		
		MD5 md5 = MD5.Create ();
		byte[] hash = md5.ComputeHash (Encoding.UTF8.GetBytes (playerData));
		return Encoding.UTF8.GetString(hash);
	}
	
	public static void SetSavedLifetimeStats (string value)
	{
		SetOrClearValue (SavedLifetimeStats, value);
	}
	
	public static string GetSavedLifetimeStats ()
	{
		return GetValueOrNull(SavedLifetimeStats);
	}
	
	public static void SetLocalLogoutTimestamp (string value)
	{
		SetOrClearValue (SavedGameLogoutTimeKey, value);
	}
	
	public static string GetLocalLogoutTimestamp ()
	{
		return GetValueOrNull(SavedGameLogoutTimeKey);
	}
	
	/// <summary>
	/// False deletes the key rather than storing a value, so GetLocalPlayFlag then reads false.
	/// </summary>
	public static void SetLocalPlayFlag (bool value)
	{
		string yes = (value == false) ? null : "1";
		SetOrClearValue(LocalPlayOnlyKey, yes);
	}
	
	public static bool GetLocalPlayFlag ()
	{
		string val = GetValueOrNull(LocalPlayOnlyKey);
		return (val != null) ? true : false;
	}
	
	public static void SetMusicMute (string value)
	{
		SetOrClearValue (MusicAudioKey, value);
	}
	
	/// <summary>
	/// Muted means the key is absent. Any stored string, whatever its content, reads as not muted,
	/// and a key that was never written reads as muted.
	/// </summary>
	public static bool GetIsMusicMuted ()
	{
		return (GetValueOrNull(MusicAudioKey) == null);
	}
	
	public static void SetBackgroundNoiseMute (string value)
	{
		SetOrClearValue (BackgroundAudioKey, value);
	}
	
	/// <summary>
	/// Follows the same rule as music: an absent BackgroundAudioKey means muted.
	/// </summary>
	public static bool GetIsBackgroundNoiseMuted ()
	{
		return (GetValueOrNull(BackgroundAudioKey) == null);
	}
	
	public static void SetLanguage (string langCode)
	{
		SetOrClearValue (LanguageKey, langCode);
	}
	
	public static string GetLanguage ()
	{
		return GetValueOrNull (LanguageKey);
	}

	public static void SetShowGeneralTips (bool value)
	{
		string yes = value ? "1" : null;
		SetOrClearValue (ShowGeneralTipsKey, yes);
	}

	public static bool GetShowGeneralTips ()
	{
		return GetValueOrNull(ShowGeneralTipsKey) != null ? true : false;
	}

	/// <summary>
	/// Accepts any key, so it serves every dialog key above; like the other flags it tests only
	/// presence.
	/// </summary>
	public static bool GetIsInfoDialogShown (string key)
	{
		return (GetValueOrNull(key) != null) ? true : false;
	}

	public static bool GetHasPlayerRatedGame ()
	{
		return (GetValueOrNull(PlayerRatedGameKey) != null) ? true : false;
	}

	public static void SetHasPlayerRatedGame (bool flag)
	{
		string value = null;
		if (flag) value = "1";
		SetOrClearValue (PlayerRatedGameKey, value);
	}

	/// <summary>
	/// A missing key gives 0. An unparsable value also gives 0, because TryParse sets its out value
	/// to 0 on failure.
	/// </summary>
	public static long GetRatingDialogNextShowTime ()
	{
		string value = GetValueOrNull (RatingDialogNextShowTimeKey);
		if (value == null) return 0;
		
		long time;
		long.TryParse (value, out time);
		return time;
	}

	/// <summary>
	/// The string form of a long is never null, so this always writes and never clears the key.
	/// </summary>
	public static void SetRatingDialogNextShownTime (long time)
	{
		string value = time.ToString ();
		SetOrClearValue (RatingDialogNextShowTimeKey, value);
	}

	public static bool GetHasPlayerHidRatingDialog ()
	{
		return (GetValueOrNull(PlayerHidRatingDialogKey) != null) ? true : false;
	}

	public static void SetHasPlayerHidRatingDialog (bool flag)
	{
		string value = null;
		if (flag)
			value = "1";
		SetOrClearValue (PlayerHidRatingDialogKey, value);
	}

	public static void SetIsInfoDialogShown (string key, bool dialogShown)
	{
		string value = null;
		if (dialogShown)
			value = "1";
		SetOrClearValue (key, value);
	}
	
	/// <summary>
	/// HasKey is checked first so that an absent key comes back as null. This is what lets the
	/// deletes in SetOrClearValue read as false for every presence flag.
	/// </summary>
	static string GetValueOrNull (string key)
	{
		if (PlayerPrefs.HasKey (key)) {
			return PlayerPrefs.GetString (key);
		} else {
			return null;
		}
	}
	
	public static bool IsValueSet (string key)
	{
		return PlayerPrefs.HasKey (key);
	}

	public static bool GetIsVipTutorialCompleted ()
	{
		return GetValueOrNull(VipTutorialCompletedKey) != null ? true : false;
	}

	public static void SetIsVipTutorialCompleted (bool completed)
	{
		string value = null;
		if (completed)
			value = "1";
		SetOrClearValue (VipTutorialCompletedKey, value);
	}

	public static bool GetIsBeautyTutorialCompleted ()
	{
		return GetValueOrNull(BeautyTutorialCompletedKey) != null ? true : false;
	}
	
	public static void SetIsBeautyTutorialCompleted (bool completed)
	{
		string value = null;
		if (completed)
			value = "1";
		SetOrClearValue (BeautyTutorialCompletedKey, value);
	}
	
	/// <summary>
	/// This is the single write path: null removes the key and any other string is stored as given.
	/// </summary>
	static void SetOrClearValue(string key, string value)
	{
		if (value == null) {
			PlayerPrefs.DeleteKey (key);
		} else {
			PlayerPrefs.SetString (key, value);
		}
	}
	
	public static void SetLCALoadingSuccessful (bool value)
	{
		string val = null;
		if (value == true)
			val = "1";
		SetOrClearValue (LCALoadingSuccessfulKey, val);
	}
	
	public static bool IsLCALoadingSuccessful ()
	{
		return GetValueOrNull(LCALoadingSuccessfulKey) != null ? true : false;
	}
	
	public static void SetLCAFirstLaunchComplete (bool value)
	{
		string val = null;
		if (value == true)
			val = "1";
		SetOrClearValue (LCAFirstLaunchCompleteKey, val);
	}
	
	public static bool IsLCAFirstLaunchComplete ()
	{
		return GetValueOrNull(LCAFirstLaunchCompleteKey) != null ? true : false;
	}
	
	/// <summary>
	/// Stores the value returned by AppUtil.GetAppBundleCode as a decimal string.
	/// </summary>
	public static void SetLastGameStartVersion ()
	{
		int currentVersion = AppUtil.GetAppBundleCode ();
		SetOrClearValue (LastGameStartVersionKey, currentVersion.ToString ());
	}
	
	/// <summary>
	/// int.TryParse returns false for a null (missing) value and writes 0 to its out argument. The
	/// explicit reset makes a missing or unparsable version read as -1, not 0.
	/// </summary>
	public static int GetLastGameStartVersion ()
	{
		string value = GetValueOrNull(LastGameStartVersionKey);
		int version = -1;
		if (!int.TryParse (value, out version)) version = -1;
		return version;
	}

	public static void SetLastLeagueUpdateTime (long timestamp)
	{
		SetOrClearValue (LastLeagueUpdateTimeKey, timestamp.ToString ());
	}
	
	/// <summary>
	/// Uses the same fallback as the rating time: a missing or unparsable value reads as 0.
	/// </summary>
	public static long GetLastLeagueUpdateTime ()
	{
		string value = GetValueOrNull(LastLeagueUpdateTimeKey);
		if(value == null) return 0;
		
		long time = 0;
		long.TryParse (value, out time);
		return time;
	}

	public static void SetTimesGoogleLoginShown (int times)
	{
		SetOrClearValue (TimesGoogleLoginDialogShownKey, times.ToString ());
	}

	/// <summary>
	/// TryParse overwrites the -1 start value and writes 0 on failure, so a missing or unparsable
	/// count reads as 0.
	/// </summary>
	public static int GetTimesGoogleLoginShown ()
	{
		string value = GetValueOrNull (TimesGoogleLoginDialogShownKey);
		int mult = -1;
		int.TryParse (value, out mult);
		return mult;
	}

	public static void SetWasLoggedInToGoogle (bool flag)
	{
		string value = null;
		if (flag)
			value = "1";
		
		SetOrClearValue (WasLoggedInToGoogle, value);
	}

	public static bool GetWasLoggedInToGoogle ()
	{
		return (GetValueOrNull(WasLoggedInToGoogle) != null) ? true : false;
	}

	/// <summary>
	/// Removes every PlayerPrefs key, including save data and checksum, not only the keys named in
	/// this class.
	/// </summary>
	public static void ClearPlayerPrefs ()
	{
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Flushes pending PlayerPrefs changes to storage; without this call Unity writes them when the
	/// application quits.
	/// </summary>
	public static void Commit ()
	{
		PlayerPrefs.Save ();	
	}

}
