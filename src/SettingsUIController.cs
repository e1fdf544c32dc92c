/*
 * Drives the settings screen. Each Update method reads one setting or link state from a shared
 * manager, localizes it and writes it into an optional label, and UpdateLabels runs them all
 * together. Button handlers change the underlying state first and then refresh only the label that
 * changed. ToggleVisibility shows or hides the screen's DoozyUI elements together, and OnShow
 * refreshes every label. Unlinking an account that is already linked signs out and reloads the
 * hospital scene.
 */
using UnityEngine;
using TMPro;
using DoozyUI;

public class SettingsUIController:UISingleton<SettingsUIController>
{
	public TextMeshProUGUI MusicInfoLabel;
	public TextMeshProUGUI SoundFxInfoLabel;
	public TextMeshProUGUI BackgroundInfoLabel;
	public TextMeshProUGUI TipsEnabledLabel;
	public TextMeshProUGUI FacebookLinkLabel;
	public TextMeshProUGUI GoogleLinkLabel;
	public TextMeshProUGUI PlayerFriendlyIdLabel;
	public TextMeshProUGUI PlayerId;
	public TextMeshProUGUI GameVersionLabel;

	public GrayoutPanel LikeUsGrayout;
	public GrayoutPanel AchievementsGrayout;
	public GrayoutPanel GoogleLinkGrayout;
	public GameObject[] DebugButtons;

	/// <summary>
	/// Names of the DoozyUI elements that make up the screen. ToggleVisibility shows or hides all
	/// of them as one unit, so a new part of the screen needs its name added here.
	/// </summary>
	static readonly string[] DoozyUIElements = new string[] {
		"settings_screen","settings_mask"
		,"settings_ui"
	};

	protected override void Init ()
	{
		// Labels are filled at init only when the DebugButtons array is assigned in the inspector;
		// otherwise they keep their current text until OnShow is called.
		if(DebugButtons == null)
		{
			return;
		}

		OnShow();
	}

	/// <summary>
	/// Refreshes every label and every button's grayed state from current manager state. Each step
	/// checks its own label for null, so a layout that lacks some labels still refreshes the rest.
	/// </summary>
	public void UpdateLabels()
	{
		UpdateMusicInfoLabel();
		UpdateSoundInfoLabel();
		UpdateBackgroundNoiseLabel();
		UpdateTipsEnabledLabel();
		UpdateFacebookLinkLabel();
		UpdateGoogleLinkLabel();
		UpdateFriendlyIdLabel();
		UpdateGameVersionLabel();
		UpdateButtonsVisibility();
	}

	/// <summary>
	/// Each panel gets the inverse of whether its button should be usable. Achievements and account
	/// linking both follow whether Play Games is enabled.
	/// </summary>
	void UpdateButtonsVisibility()
	{
		if(LikeUsGrayout != null)
		{
			bool show = true;
			LikeUsGrayout.ToggleGray(!show);
		}

		if(AchievementsGrayout != null)
		{
			bool show = PlayGamesManager.IsPlayGamesEnabled();
			AchievementsGrayout.ToggleGray(!show);
		}

		if(GoogleLinkGrayout != null)
		{
			bool show = PlayGamesManager.IsPlayGamesEnabled();
			GoogleLinkGrayout.ToggleGray(!show);
		}

	}

	void UpdateMusicInfoLabel()
	{
		if(MusicInfoLabel != null)
		{
			// The manager stores a muted flag, so it is negated to get the on/off text. For
			// example, MusicMuted true gives the localized music title, then ": ", then the
			// localized off text.
			string musicState = GetOptionToggleText(!AudioManager.MusicMuted);
			string text = LocalizationManager.GetText ("SETTINGS_UI_MUSIC_TEXT");
			MusicInfoLabel.text = text + ": " + musicState;
		}
	}

	/// <summary>
	/// Title and value go into separate labels. The title label gets the localized title plus ": ",
	/// and PlayerId shows the current player's friendly id with no formatting.
	/// </summary>
	void UpdateFriendlyIdLabel()
	{
		if(PlayerFriendlyIdLabel != null)
		{
			string idTitle = LocalizationManager.GetText("SETTINGS_UI_PLAYER_ID_TITLE_TEXT");
			string text = string.Format("{0}: ", idTitle);
			PlayerFriendlyIdLabel.text = text;
		}

		if(PlayerId != null)
		{
			string name = PlayerProfile.CurrentPlayer.FriendlyId;
			PlayerId.text = name;
		}
	}

	void UpdateGameVersionLabel()
	{
		if(GameVersionLabel != null)
		{
			string version = AppUtil.GetGameVersionCode();
			GameVersionLabel.text = version;
		}
	}

	void UpdateSoundInfoLabel()
	{
		if(SoundFxInfoLabel != null)
		{
			string soundState = GetOptionToggleText(!AudioManager.SoundFxMuted);
			string text = LocalizationManager.GetText("SETTINGS_UI_SOUND_TEXT");
			SoundFxInfoLabel.text = text + ": " + soundState;
		}
	}

	void UpdateBackgroundNoiseLabel()
	{
		if(BackgroundInfoLabel != null)
		{
			string musicState = GetOptionToggleText(!AudioManager.BackgroundNoiseMuted);
			string text = LocalizationManager.GetText("SETTINGS_UI_BACKGROUND_MUSIC_TEXT");
			BackgroundInfoLabel.text = text + ": " + musicState;
		}
	}

	void UpdateTipsEnabledLabel()
	{
		if(TipsEnabledLabel != null)
		{
			string state = GetOptionToggleText(GeneralTipManager.TipsEnabled);
			string text = LocalizationManager.GetText("SETTINGS_UI_TIPS_TEXT");
			TipsEnabledLabel.text = text + ": " + state;
		}
	}

	void UpdateFacebookLinkLabel()
	{
		// The login state is read and localized even when the label is missing; the text is
		// written only if the label exists.
		bool linked = FacebookManager.IsFacebookLoggedIn();
		string text = string.Empty;
		if(linked)
		{
			text = LocalizationManager.GetText("SETTINGS_UI_FB_CONNECTED_TEXT");
		}
		else
		{
			text = LocalizationManager.GetText("SETTINGS_UI_FB_NOT_CONNECTED_TEXT");
		}

		if (FacebookLinkLabel != null)
		{
			FacebookLinkLabel.text = text;
		}
	}

	void UpdateGoogleLinkLabel()
	{
		// One of four keys is chosen from two inputs: whether the player is signed in, and whether
		// the client is Android. Every non-Android client gets the Game Center keys. For example,
		// signed in on Android gives SETTINGS_UI_GOOGLE_CONNECTED_TEXT, and signed out elsewhere
		// gives SETTINGS_UI_GAMECENTER_NOT_CONNECTED_TEXT.
		bool linked = PlayGamesManager.IsSignedIn();
		string text = string.Empty;
		string locKey = string.Empty;

		if(linked)
		{
			if(AppUtil.GetClientType() == RuntimePlatform.Android)
			{
				locKey = "SETTINGS_UI_GOOGLE_CONNECTED_TEXT";
			}
			else
			{
				locKey = "SETTINGS_UI_GAMECENTER_CONNECTED_TEXT";
			}
		}
		else if(AppUtil.GetClientType() == RuntimePlatform.Android)
		{
			locKey = "SETTINGS_UI_GOOGLE_NOT_CONNECTED_TEXT";
		}
		else
		{
			locKey = "SETTINGS_UI_GAMECENTER_NOT_CONNECTED_TEXT";
		}

		text = LocalizationManager.GetText(locKey);

		if (GoogleLinkLabel != null)
		{
			GoogleLinkLabel.text = text;
		}
	}

	string GetOptionToggleText(bool optionTurnedOn)
	{
		if(optionTurnedOn)
		{
			return LocalizationManager.GetText("SYSTEM_OPTION_TURNED_ON");
		}
		else
		{
			return LocalizationManager.GetText("SYSTEM_OPTION_TURNED_OFF");
		}
	}



	public void SettingsButtonClicked()
	{
		this.ToggleVisibility(true);
	}

	public void ToggleSoundButtonClicked()
	{
		// The mute toggle runs first so that the comparison below sees the new state.
		AudioManager.Instance.ToggleSoundFxMute();

		// make sure the UI sound reflects this
		if(UIManager.isSoundOn == AudioManager.SoundFxMuted)
		{
			// isSoundOn equal to SoundFxMuted means the two disagree, so one toggle brings the UI
			// sound back into line. For example, after muting, SoundFxMuted is true, and an
			// isSoundOn of true triggers the toggle.
			UIManager.ToggleSound();
		}

		UpdateSoundInfoLabel();
	}

	public void ToggleMusicButtonClicked()
	{
		AudioManager.Instance.ToggleMusicMute();
		UpdateMusicInfoLabel();
	}

	public void ToggleBackgroundNoiseButtonClicked()
	{
		AudioManager.Instance.ToggleBackgroundNoiseMute();
		UpdateBackgroundNoiseLabel();
	}

	public void ToggleTipsButtonClicked()
	{
		GeneralTipManager.TipsEnabled = !GeneralTipManager.TipsEnabled;
		UpdateTipsEnabledLabel();
	}

	public void LogoutButtonClicked()
	{
		// Reloading is skipped while visiting another hospital.
		if(!GameStateManager.IsVisitingHospital)
		{
			GameLoopController.Instance.CloseHospitalSceneAndReload(true);
		}
	}

	public void SimulateTimeButtonClicked(int amount)
	{
		if(!GameStateManager.IsVisitingHospital)
		{
			// The amount is passed unchanged to the time simulation, and then the welcome screen
			// is shown. Both steps are skipped while visiting a hospital.
			KeyInputManager.DebugSimulateTimePassed(amount);
			UIController.Instance.WelcomeUIController.ToggleVisibility(true);
		}
	}

	public void LoadFullHospitalButtonClicked()
	{
		// Returns early while a load or save is in progress, so the hospital is not cleared
		// partway through that operation.
		if(GameStateManager.IsLoadingSavingHospital)
		{
			return;
		}
			
		// The order matters: the current hospital is cleared, the full layout text is parsed and
		// remembered, and only then is the hospital started from it.
		Hospital.ClearHospital();
		HospitalContainer container = HospitalContainer.LoadHospitalDataFromString(ResourcesManager.Instance.FullLayoutAsset.text);
		Debug.Log("Loading full layout!");
		Hospital.RememberHospitalContainer(container);
		GameLoopController.Instance.StartHospital();

		// Profile values are set after the start. The player gets the experience of the last
		// PlayerLevels entry, plus fixed amounts of money, premium money and reputation.
		PlayerProfile.CurrentPlayer.Experience = HossimSettings.PlayerLevels[HossimSettings.PlayerLevels.Length-1];
		PlayerProfile.CurrentPlayer.Money = 150000;
		PlayerProfile.CurrentPlayer.PremiumMoney = 15000;
		PlayerProfile.CurrentPlayer.Reputation = 6000;
	}

	public void LoadBeautyTestingHospitalButtonClicked()
	{
		
	}



	public void LikeUsButtonClicked()
	{
		Application.OpenURL("fb://page/100000000000000");
	}

	public void LinkFacebookButtonClicked()
	{
		// Acts as a toggle. When logged out, it starts login and server linking. When logged in,
		// it logs out and reloads with false, whereas the logout button passes true.
		if (!FacebookManager.IsFacebookLoggedIn ()) {
			FacebookManager.LoginAndLinkToServer ();
		} else {
			FacebookManager.LogoutFacebook ();
			GameLoopController.Instance.CloseHospitalSceneAndReload(false);
		}
	}

	public void InviteFriendsClicked()
	{
	}

	public void RateUsButtonClicked()
	{
		RateGameUIController.Instance.SendPlayerToRate ();
	}

	public void ResetHospitalButtonClicked()
	{
        GenericOptionDialog.ShowResetHospitalDialog();
	}

	public void TermsOfUseButtonClicked()
	{
		Application.OpenURL("https://alletrogames.com/privacy.html");
	}

	public void ShowAchievementsUI()
	{
        PlayGamesManager.ShowAchievementsUI();
	}
		
	public void LinkGooglePlayGames()
	{
		// In the editor, sign-in is skipped: a test id is set and the link request goes straight
		// to the server.
		if (Application.isEditor) {
			PlayGamesManager.TestId = "a_12345678901234567";
			ServerCommunicator.Instance.RequestLinkGoogle ();
		} else {
			if (!Social.localUser.authenticated) {
				// The server link is requested only from the success callback; a failed sign-in
				// shows a localized info message instead.
				PlayGamesManager.SignIn (null, () => {
					// success
					ServerCommunicator.Instance.RequestLinkGoogle ();
				}, () => {
					// error
					UIController.Instance.ShowInfoMessage (LocalizationManager.GetText ("INFOMESSAGES_ERROR_LINKING_GOOGLE_TEXT"));
				});	
			} else {
                // An already authenticated user makes this button unlink: it signs out and reloads
                // the hospital scene.
                PlayGamesManager.SignOut();
                GameLoopController.Instance.CloseHospitalSceneAndReload(false);
			}

		}
	}

	public void ToggleVisibility(bool flag)
	{
		for (int i = 0; i < DoozyUIElements.Length; i++) {
			UIUtil.ShowHideUiElement(DoozyUIElements [i], flag, false);
		}
	}

	public void OnShow()
	{
		UpdateLabels();
		UIStateManager.DisplayMode = UIDisplayMode.None;
	}

}
