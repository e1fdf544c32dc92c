/*
 * Acts as the scene's hub for hospital UI: it holds inspector references to every panel and turns
 * game-state changes, loading events and player rewards into show and hide calls on them.
 * UpdateUIState always runs HideUIForIdle first and then opens the panels for GameStateManager's
 * current state. HideAllUIElements reverts GameController to idle, reruns that update and then
 * closes every remaining panel. The level-up popup can be deferred through
 * ShouldShowDelayedLevelUp, which WelcomeDialogHidden consumes. Most entry points return early
 * when HossimSettings.IsTesting is set, and reward counters are skipped while visiting another
 * hospital.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    /// <summary>
    /// Cache behind Instance, filled by a scene search on first use.
    /// </summary>
    private static UIController instance;


    public PatientInfoController PatientInfoController;
    public VipPatientInfoController VipPatientInfoController;
    public CanvasUI.RoomUIController RoomUIController;
    public RoomUpgradeUIController RoomUpgradeUIController;
    public PatientMassCureController PatientMassCureController;
    public ShopUIController ShopUIController;
    public StaffSelectionUIController RoomStaffUIController;
    public LoadingScreenUIController LoadingScreenUIController;
    public LevelUpUIController LevelUpUIController;
    public PatientUnlockedPopupUI PatientUnlockedPopup;
    public ReputationLevelUpUIController ReputationLevelUpUIController;
    public QuestUIController QuestUIController;
    public ManualCureUIController ManualCureUIController;
    public WelcomeUIController WelcomeUIController;
    public PatientDialogPanel PatientDialogPanel;
    public VipPatientDialogPanel VipPatientDialogPanel;
    public WarehouseShopUIController WarehouseShopController;
    public ResearchUIController ResearchUIController;
    public GlobalEffectsUIController GlobalEffectsController;
    public StaffHiringUIController StaffHiringUIController;
    public PlayerNameDialog PlayerNameDialog;
    public FeedbackDialog FeedbackDialog;
    public TutorialUIController TutorialUIController;
    /// <summary>
    /// Reads through WarehouseShopController on every access, so that field must be assigned before
    /// anything touches this property.
    /// </summary>
    public CraftingUIController CraftingUIController { get { return WarehouseShopController.CraftingUIController; } }

    public GameObject MainResourceBars;
    public GameObject ReturnToHospitalButton;
    public TextMeshProUGUI ReturnToHospitalButtonText;
    public CityUIController CityUIController;
    public MultiplayerRankingsUIPanel LeaguePanel;
    public CityEventPanel CityEventsPanel;
    public DailyStreakRewardsUIPanel DailyStreakUIPanel;


    public PaintShopUIPanel PaintShopUIPanel;
    public GeneralTipManager TipManager;
    public AmbulancePanelController AmbulanceUIController;
    public AmbulancePanelController HelicopterUIController;
    public GlobalBoostersPopupUIController GlobalBoostersPopupController;
    public InboxUIController InboxUIController;
    public DoozyUI.UIElement GeneralInfoMessage;
    /// <summary>
    /// Found in Awake among GeneralInfoMessage's children; while it is null, ShowInfoMessage does
    /// nothing.
    /// </summary>
    private TextMeshProUGUI GeneralInfoText;
    /// <summary>
    /// Every bubble is hidden by HideAllPopupBubbles, which HideUIForIdle calls on each state
    /// update.
    /// </summary>
    public DoozyUI.UIElement[] PopupBubbles;

    private ItemMovementBar movementBar;
    private GameObject fingerHoldBar;
    private FingerHeldDownBar fingerHoldBarScript;

    /// <summary>
    /// Instantiated from the resources prefab on first access and cached. While IsTesting is set it
    /// is never created and this returns null; UpdateMovementBarPosition checks for that, but the
    /// state methods use it directly.
    /// </summary>
    public ItemMovementBar MovementBar
    {
        get {
			if (movementBar == null && !HossimSettings.IsTesting) {
				var menuItem = GameObject.Instantiate(ResourcesManager.Instance.HorizontalMovementBarPrefab);
				movementBar = menuItem.GetComponentInChildren<ItemMovementBar>();
            }
            return movementBar;
        }
    }

    /// <summary>
    /// Created on first access, but fingerHoldBarScript is refetched on every read, so that field
    /// is only valid after this getter has run at least once.
    /// </summary>
    public GameObject FingerHoldBar
    {
        get
        {
            if (fingerHoldBar == null)
            {
                fingerHoldBar = GameObject.Instantiate(ResourcesManager.Instance.FingerHeldBarPrefab);
            }
            fingerHoldBarScript = fingerHoldBar.GetComponentInChildren<FingerHeldDownBar>();
            return fingerHoldBar;
        }
    }



    public MainUIController MainUIController;
	public AdvisorUIController AdvisorUIController;
	
    /// <summary>
    /// Set by PlayerLeveledUp when the popup has to wait; WelcomeDialogHidden clears it and shows
    /// the popup then.
    /// </summary>
    public bool ShouldShowDelayedLevelUp = false;

    /// <summary>
    /// Seconds an info message stays visible before HideInfoMessageCoroutine hides it.
    /// </summary>
    private static float infoMessageTimeShown = 2f;
    /// <summary>
    /// Pending hide for the current info message, kept so that a newer message can cancel it.
    /// </summary>
    private Coroutine infoHideCoroutine;

	public GameObject MoneyCheatButton;
	public GameObject ExpCheatButton;
	public GameObject PremiumMoneyCheatButton;
	public GameObject RepCheatButton;

    /// <summary>
    /// Searches the scene only while the cache is empty, so it returns null, and searches again on
    /// the next call, until a UIController exists.
    /// </summary>
    public static UIController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<UIController>();
            }
            return instance;
        }
    }

	
    /// <summary>
    /// Applies the current state's panels and the cheat-button visibility before the first frame.
    /// </summary>
    void Awake()
    {
		UpdateUIState();
		ToggleCheatButtons();

		// Unfortunate work-around for finding TextMeshProUGUI field
		if (GeneralInfoMessage != null)
		{
			GeneralInfoText = GeneralInfoMessage.GetComponentInChildren<TextMeshProUGUI>();
		}
	}

	void Start()
	{
		// The return button starts hidden and gets its localized label, but only when the label
		// field is assigned.
		if (ReturnToHospitalButtonText != null)
        {
			ReturnToHospitalButton.gameObject.SetActive(false);
            var localized_text = LocalizationManager.GetText("UI_CITY_RETURN_TEXT");
            ReturnToHospitalButtonText.text = localized_text;
        }
    }
	
    /// <summary>
    /// Only shows the loading screen; HospitalLoadingFinished is the call that hides it.
    /// </summary>
    public void HospitalLoadingStarted()
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }
		
		LoadingScreenUIController.ToggleLoadingScreen(true);
	}

    public void HospitalLoadingFinished()
    {
        if (HossimSettings.IsTesting)
        {
            return;
        }

        // Snaps the camera to the maximum zoom level, then animates it toward the initial zoom.
        Camera.main.orthographicSize = HossimSettings.MaxZoomLevel;
        CameraManager.Instance.AnimateCameraZoom(HossimSettings.InitialCameraZoom, 4f);
		
        // When visiting another hospital, tutorials, the welcome dialog and the panel refreshes
        // are all skipped; only the loading screen is removed.
        if (GameStateManager.IsVisitingHospital)
        {
			LoadingScreenUIController.ToggleLoadingScreen(false);
        }
		else
        {
			// A newly registered player goes straight into the first tutorial. Otherwise the
			// tutorial state is restored and either the tutorial pointer or the welcome dialog is
			// shown, never both.
			if (PlayerProfile.CurrentPlayer.IsNewlyRegistered)
			{
				TutorialManager.Instance.StartFirstTutorial();
			}
			else
			{
				TutorialManager.Instance.InitTutorialState();
				if (TutorialManager.Instance.IsGuidedTutorialActive)
				{
					TutorialUIController.UpdateTutorialPointerArrow();
				}
				else
				{
					WelcomeUIController.ToggleVisibility(true);
				}
			}            

			MainUIController.HospitalLoaded();
			WarehouseShopController.Refresh();
            HelicopterUIController.HospitalLoadingFinished();
			AmbulanceUIController.HospitalLoadingFinished();

			// Coming back from a neighbour reopens the city panel once; resetting the flag stops
			// later loads from repeating this.
			if (NeighbourRequestManager.Instance.ReturningFromNeighbour)
			{
				CityUIController.ToggleVisibility(true);
				NeighbourRequestManager.Instance.ReturningFromNeighbour = false;
			}

			// Hidden only after every panel above has been refreshed.
			LoadingScreenUIController.ToggleLoadingScreen(false);
        }
    }

	public void AppRegainedFocus()
	{
        RateGameUIController.Instance.AppRegainedFocus();
	}

    /// <summary>
    /// HideAllUIElements also reverts the game to idle, so no placement or details state carries
    /// over into the visit.
    /// </summary>
    public void VisitHospital()
    {
        HideAllUIElements();
        ReturnToHospitalButton.gameObject.SetActive(true);
		ToggleMainLeftRightButtons(false);
		ToggleMainResourceBars(false);
    }

    /// <summary>
    /// The toggles pass true, but they force false while IsVisitingHospital is still set, so the
    /// visiting flag must be cleared before this is called for the buttons and bars to reappear.
    /// </summary>
    public void ReturnToOwnHospital()
    {
        ReturnToHospitalButton.gameObject.SetActive(false);
		ToggleMainLeftRightButtons(true);
		ToggleMainResourceBars(true);
	}

    /// <summary>
    /// Shows at most one follow-up in priority order: a deferred level-up, then a claimable daily
    /// streak reward, then the premium sale popup.
    /// </summary>
    public void WelcomeDialogHidden()
    {
        if (ShouldShowDelayedLevelUp)
        {
            ShouldShowDelayedLevelUp = false;
            LevelUpUIController.Refresh();
        }
		else
		if (DailyLoginManager.Instance.IsRewardAvailableForClaiming)
		{
			DailyStreakUIPanel.ToggleVisibility(true);
		}
        else if(PremiumSaleUIDialog.ShouldShowPopupOnLoad())
        {
            UISingleton<PremiumSaleUIDialog>.Instance.ToggleVisibility(true);
        }
    }

    /// <summary>
    /// Clearing always comes first, so each state shows its panels on a clean view; states not
    /// listed here, and Idle apart from its side buttons, leave only that cleared view.
    /// </summary>
    public void UpdateUIState()
    {
        HideUIForIdle();

        switch (GameStateManager.Instance.CurrentGameState)
        {
            case GameState.Idle:
                ShowIdleStateUI();
                break;
            case GameState.RoomPlacement:
                ShowNewRoomUI();
                break;
            case GameState.PropPlacement:
                ShowNewPropUI();
                break;
            case GameState.RoomDetails:
                ShowRoomDetailsUI();
                break;
            case GameState.PropDetails:
                ShowPropDetailsUI();
                break;
            case GameState.RoomMovement:
                ShowRoomMovementUI();
                break;
            case GameState.PropMovement:
                ShowPropMovementUI();
                break;
            case GameState.PersonDetails:
                ShowPersonDetailsStateUI();
                break;
        }
    }

    #region Idle
    void ShowIdleStateUI()
    {
        ToggleMainLeftRightButtons(true);
    }

    /// <summary>
    /// A true request is turned into false while visiting another hospital, so the side buttons
    /// stay hidden there; false is always applied.
    /// </summary>
    public void ToggleMainLeftRightButtons(bool flag)
    {
        if(flag && GameStateManager.IsVisitingHospital)
        {
            flag = false;
        }

        // Both button groups are looked up by element name through UIUtil.
        UIUtil.ShowHideUiElement("main_right_buttons", flag);
        UIUtil.ShowHideUiElement("main_left_buttons", flag);
    }

    public void ToggleMainResourceBars(bool flag)
    {
        if (flag && GameStateManager.IsVisitingHospital)
        {
            flag = false;
        }

        MainResourceBars.gameObject.SetActive(flag);
    }
    #endregion


    /// <summary>
    /// Does nothing when no prop is selected; otherwise hides the movement bar and the side
    /// buttons.
    /// </summary>
    void ShowPropDetailsUI()
    {
        if (GameController.Instance.CurrentProp == null)
        {
            return;
        }

        ShowItemDetailsStateUI();
		ToggleMainLeftRightButtons(false);
	}

    /// <summary>
    /// Does nothing when no room is selected; otherwise hides the movement bar and opens the room
    /// panel.
    /// </summary>
    void ShowRoomDetailsUI()
    {
        if (GameController.Instance.CurrentRoom == null)
        {
            return;
        }

        ShowItemDetailsStateUI();

        RoomUIController.ToggleVisibility(true);
		MovementBar.ToggleVisibility(false);
	}



    #region Prop
    /// <summary>
    /// Needs both the prop and its grid item controller, because the movement bar is placed on that
    /// controller's game object.
    /// </summary>
    void ShowNewPropUI()
    {
        if (GameController.Instance.CurrentProp == null || GameController.Instance.CurrentProp.GridItemController == null)
        {
            return;
        }


        ShowNewItemStateUI();

        UpdateMovementBarPosition(GameController.Instance.CurrentProp.GridItemController.GetGameObject());
		TipManager.ShowTipForItem(GameController.Instance.CurrentProp);
	}

    void ShowPropMovementUI()
    {
        ShowItemMovementStateUI();
    }
    #endregion

    #region Room
    /// <summary>
    /// Same flow as ShowNewPropUI, but for the current room; either null check ends it without
    /// changes.
    /// </summary>
    void ShowNewRoomUI()
    {
        if (GameController.Instance.CurrentRoom == null)
        {
            return;
        }

        if (GameController.Instance.CurrentRoom.GridItemController == null)
        {
            return;
        }

        ShowNewItemStateUI();

        UpdateMovementBarPosition(GameController.Instance.CurrentRoom.GridItemController.GetGameObject());
		TipManager.ShowTipForItem(GameController.Instance.CurrentRoom);

    }

    void ShowRoomMovementUI()
    {
        ShowItemMovementStateUI();
    }
    #endregion

    #region All item shared methods
    /// <summary>
    /// Placing a new item uses the same UI as moving an existing one.
    /// </summary>
    void ShowNewItemStateUI()
    {
        ShowItemMovementStateUI();
    }

    void ShowItemMovementStateUI()
    {
        MovementBar.ToggleVisibility(true);
		ToggleMainLeftRightButtons(false);
	}

    void ShowItemDetailsStateUI()
    {
        MovementBar.ToggleVisibility(false);
    }
    #endregion

    /// <summary>
    /// Does nothing without a current person; otherwise it hides the side buttons first.
    /// </summary>
    void ShowPersonDetailsStateUI()
    {


        if (GameController.Instance.CurrentPerson == null)
        {
            return;
        }

        Patient patient = GameController.Instance.CurrentPerson as Patient;
		ToggleMainLeftRightButtons(false);
        if (patient != null)
        {
            // A patient held by a dialog blocker gets the dialog panel instead of the info panel,
            // and the method returns at once; VIP class picks the VIP variant in both branches.
            if (patient.CurrentBlocker != null && patient.CurrentBlocker is PatientDialogBlocker)
            {
                if (patient.PatientClass == PatientClass.Vip)
                {
                    VipPatientDialogPanel.Refresh(patient);
                }
                else
                {
                    Instance.PatientDialogPanel.Refresh(patient);
                }

                return;
            }

            if (patient.PatientClass == PatientClass.Vip)
            {
                VipPatientInfoController.Refresh(patient);
                VipPatientInfoController.ToggleVisibility(true);
            }
            else
            {
                PatientInfoController.Refresh(patient);
                PatientInfoController.ToggleVisibility(true);
            }
        }

        // Staff open the staff info singleton, which Instance creates from its prefab if it does
        // not exist yet.
        Staff staff = GameController.Instance.CurrentPerson as Staff;
        if (staff != null)
        {
            UISingleton<StaffInfoUIController>.Instance.ToggleVisibility(true);
        }
    }

    /// <summary>
    /// Closes the panels that must not survive any state change; it runs at the start of every
    /// UpdateUIState call. Under IsTesting it changes nothing.
    /// </summary>
    public void HideUIForIdle()
    {
		if (HossimSettings.IsTesting)
		{
			return;
		}

		MovementBar.ToggleVisibility(false);
		
		AdvisorUIController.ToggleVisibility(false);
		
		ShopUIController.ToggleVisibility(false);
		CityUIController.ToggleVisibility(false);
		
		PatientMassCureController.ToggleVisibility(false);
		PatientInfoController.ToggleVisibility(false);
		VipPatientInfoController.ToggleVisibility(false);
		TipManager.ToggleVisibility(false);

        HideAllPopupBubbles();
		
    }
    /// <summary>
    /// Reverting to idle and updating the state come first, so HideUIForIdle has already run before
    /// the longer close list below. Under IsTesting only that first part happens.
    /// </summary>
    public void HideAllUIElements()
    {
		GameController.Instance.RevertToIdle();
		UpdateUIState();

		if (HossimSettings.IsTesting)
		{
			return;
		}

		MainUIController.ToggleBottomRightButtonList(false);
		
		RoomUpgradeUIController.ToggleVisibility(false);
		RoomUIController.ToggleVisibility(false);
		RoomUIController.QueueController.ToggleVisibility(false);
		QuestUIController.ToggleVisibility(false);
		
		PatientUnlockedPopup.ToggleVisibility(false);
		PatientDialogPanel.ToggleVisibility(false);
		VipPatientDialogPanel.ToggleVisibility(false);
		PatientMassCureController.ToggleVisibility(false);
		
		GlobalEffectsController.ToggleVisibility(false);
		
		LevelUpUIController.ToggleVisibility(false);
		ReputationLevelUpUIController.ToggleVisibility(false);

		StaffHiringUIController.ToggleVisibility(false);
		RoomStaffUIController.ToggleVisibility(false);
		
		CityUIController.ToggleVisibility(false);
		WarehouseShopController.ToggleVisibility(false);
		CraftingUIController.ToggleVisibility(false);
		ResearchUIController.ToggleVisibility(false);
		
		AdvisorUIController.ToggleVisibility(false);
		AmbulanceUIController.ToggleVisibility(false);
		HelicopterUIController.ToggleVisibility(false);
		
		WelcomeUIController.ToggleVisibility(false);
		InboxUIController.ToggleVisibility(false);

		PaintShopUIPanel.ToggleVisibility(false);
		DailyStreakUIPanel.ToggleVisibility(false);
		// The only serialized panel here that is null-checked, so it may be left unassigned.
		if (GlobalBoostersPopupController != null) GlobalBoostersPopupController.ToggleVisibility(false);


		//Singleton implementations
		GenericAdvisorDialog.Instance.ToggleVisibility(false);
        // DoesInstanceExist keeps this from creating singleton panels from their prefabs just to
        // hide them.
        if (UISingleton<PremiumSaleUIDialog>.DoesInstanceExist())
        {
            UISingleton<PremiumSaleUIDialog>.Instance.ToggleVisibility(false);
        }
        if (UISingleton<GiftBoxUIController>.DoesInstanceExist())
        {
            UISingleton<GiftBoxUIController>.Instance.ToggleVisibility(false);
        }
        
        if (UISingleton<SettingsUIController>.DoesInstanceExist())
        {
            UISingleton<SettingsUIController>.Instance.ToggleVisibility(false);
        }
        if (UISingleton<PurchaseBlockPanel>.DoesInstanceExist())
        {
            UISingleton<PurchaseBlockPanel>.Instance.ToggleVisibility(false);
        }
        if (UISingleton<BeautyLevelDialog>.DoesInstanceExist())
        {
            UISingleton<BeautyLevelDialog>.Instance.ToggleVisibility(false);
        }
        
        if (UISingleton<PatientLibraryPanel>.DoesInstanceExist())
        {
            UISingleton<PatientLibraryPanel>.Instance.ToggleVisibility(false);
        }
        if (UISingleton<WarehouseUIController>.DoesInstanceExist())
        {
            UISingleton<WarehouseUIController>.Instance.ToggleVisibility(false);
        }
        
        if (UISingleton<StaffPanelController>.DoesInstanceExist())
        {
            UISingleton<StaffPanelController>.Instance.ToggleVisibility(false);
        }
        if (UISingleton<ReputationLevelDialog>.DoesInstanceExist())
        {
            UISingleton<ReputationLevelDialog>.Instance.ToggleVisibility(false);
        }
        if (UISingleton<PlayerLevelDialog>.DoesInstanceExist())
        {
            UISingleton<PlayerLevelDialog>.Instance.ToggleVisibility(false);
        }

        GenericInputDialog.Instance.ToggleVisibility(false);
		GenericOptionDialog.Instance.ToggleVisibility(false);
		FeedbackDialog.ToggleVisibility(false);
    }

    /// <summary>
    /// A null array is skipped; otherwise every bubble is hidden.
    /// </summary>
    public void HideAllPopupBubbles()
    {
        if (PopupBubbles != null)
        {
            for (int i = 0; i < PopupBubbles.Length; i++)
            {
                UIUtil.ShowHideUiElement(PopupBubbles[i], false);
            }
        }
    }
    

    public void UpdateMovementBarPosition(GameObject WorldObject)
    {
        if (WorldObject == null || MovementBar == null)
        {
            return;
        }

        // World-space offset for the bar; an object at (10, 0, 10) puts it at (-5, 19, -5).
        Vector3 position = WorldObject.transform.position + new Vector3(-15, 19, -15);

        MovementBar.transform.position = position;
        MovementBar.ToggleVisibility(true);
    }


    public void UpdateFingerHoldBar(GameObject worldObject, float timeDown)
    {
        // Reading FingerHoldBar creates the bar if needed and refreshes fingerHoldBarScript, which
        // the last line depends on.
        if (FingerHoldBar == null)
        {
            return;
        }

        // With a null object the bar keeps its old position but still gets the new hold time.
        if (worldObject != null)
        {
            Vector3 position = worldObject.transform.position + new Vector3(1, 1, 1);
            FingerHoldBar.transform.position = position;
        }

        fingerHoldBarScript.UpdateBar(timeDown);
    }

	/// <summary>
	/// Shows an interstitial through the SDK, then opens the library, which Instance creates from
	/// its prefab on first use.
	/// </summary>
	public void LibraryButtonClicked()
	{
		CytarenSdk.Instance.ShowInterstitial();
		UISingleton<PatientLibraryPanel>.Instance.ToggleVisibility(true);
	}
	
	public void WarehouseButtonClicked()
	{
		CytarenSdk.Instance.ShowInterstitial();
		UISingleton<WarehouseUIController>.Instance.ToggleVisibility(true);
	}
	
	/// <summary>
	/// Dropped entirely in the cases listed in ShouldShowLevelUpPopup. While a load, save or time
	/// simulation runs, it is only flagged, so a level reached during offline simulation appears
	/// when the welcome dialog closes.
	/// </summary>
	public void PlayerLeveledUp()
	{
        if (!ShouldShowLevelUpPopup())
        {
            return;
        }

        if (ShouldDelayLevelUpPopup())
        {
            ShouldShowDelayedLevelUp = true;
        }
        else
        {
            LevelUpUIController.Refresh();
        }
	}

    private bool ShouldShowLevelUpPopup()
    {
        // Do not show while testing
        if (HossimSettings.IsTesting)
        {
            return false;
        }

        // Do not show if visiting nieghbour
        if (GameStateManager.IsVisitingHospital)
        {
            return false;
        }

        // Do not show during tutorial
        if (TutorialManager.Instance.IsGuidedTutorialActive)
        {
            return false;
        }

        // Do not show at level 0
        if (PlayerProfile.CurrentPlayer.Level == 0)
        {
            return false;
        }

        return true;
    }

    private bool ShouldDelayLevelUpPopup()
    {
        // Delay if loading/saving
        if (GameStateManager.IsLoadingSavingHospital)
        {
            return true;
        }

        // Delay if handling offline stuff
        if (GameStateManager.IsSimulatingTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Changes only the displayed counter; the cheat methods below update PlayerProfile first and
    /// then call these notifiers.
    /// </summary>
    public void PlayerReceivedMoney(long amount)
    {
		if (HossimSettings.IsTesting || GameStateManager.IsVisitingHospital)
		{
			return;
		}
		
		MainUIController.AddShownMoney(amount);
	}

	public void PlayerReceivedMoney(long amount, Currency currency)
    {
        if (HossimSettings.IsTesting || GameStateManager.IsVisitingHospital)
        {
            return;
        }

        // Any currency other than Regular goes to the premium counter.
        if(currency == Currency.Regular)
        {
            MainUIController.AddShownMoney(amount);
        }
        else
        {
            MainUIController.AddShownPremiumMoney(amount);
        }
    }
    
	public void PlayerReceivedExp(long amount)
	{
		if (HossimSettings.IsTesting || GameStateManager.IsVisitingHospital)
		{
			return;
		}
		
		MainUIController.AddShownExp(amount);
        
        // Refreshes the level dialog only if it already exists, so no dialog is created here.
        if(UISingleton<PlayerLevelDialog>.DoesInstanceExist())
        {
            UISingleton<PlayerLevelDialog>.Instance.RefreshExpBar();
        }
	}
    
    public void PlayerReceivedRep(long amount)
    {
        if (HossimSettings.IsTesting || GameStateManager.IsVisitingHospital)
        {
            return;
        }
        
        MainUIController.AddShownRep(amount);
        
        // Refreshes the reputation dialog only when it already exists.
        if(UISingleton<ReputationLevelDialog>.DoesInstanceExist())
        {
            UISingleton<ReputationLevelDialog>.Instance.RefreshReputationBar();
        }
    }
    
    public void PlayerReceivedPremiumMoney(long amount)
    {
        if (HossimSettings.IsTesting || GameStateManager.IsVisitingHospital)
        {
            return;
        }
        
        MainUIController.AddShownPremiumMoney(amount);
    }

    public void PlayerIncreasedHospitalBeauty(long amount)
    {
        if (HossimSettings.IsTesting || GameStateManager.IsVisitingHospital)
        {
            return;
        }

        MainUIController.AddShownHospitalBeauty(amount);
    }

	/// <summary>
	/// Each call restarts the hide timer: a message at t=0 followed by another at t=1.5 stays up
	/// until t=3.5.
	/// </summary>
	public void ShowInfoMessage (string text)
	{
        if (HossimSettings.IsTesting)
        {
            return;
        }

        if (text == null || GeneralInfoText == null)
		{
			return;
		}

		GeneralInfoText.text = text;
		UIUtil.ShowHideUiElement(GeneralInfoMessage, true);

        if(infoHideCoroutine != null)
        {
            StopCoroutine(infoHideCoroutine);
        }
        
		infoHideCoroutine = StartCoroutine(HideInfoMessageCoroutine());
	}

	/// <summary>
	/// After the delay it hides the message only if it is still active in the hierarchy.
	/// </summary>
	private IEnumerator HideInfoMessageCoroutine ()
	{
		if (GeneralInfoMessage == null)
		{
			yield break;
		}

		yield return new WaitForSeconds(infoMessageTimeShown);

		if (GeneralInfoMessage.gameObject.activeInHierarchy)
		{
			UIUtil.ShowHideUiElement(GeneralInfoMessage, false);
		}
	}

    /// <summary>
    /// The cheat buttons are visible only when IsDebug is set; unassigned buttons are skipped.
    /// </summary>
    public void ToggleCheatButtons()
    {
        bool active = HossimSettings.IsDebug;

        if(MoneyCheatButton != null)
        {
            MoneyCheatButton.gameObject.SetActive(active);
        }

        if(ExpCheatButton != null)
        {
            ExpCheatButton.gameObject.SetActive(active);
        }

        if(PremiumMoneyCheatButton != null)
        {
            PremiumMoneyCheatButton.gameObject.SetActive(active);
        }

        if(RepCheatButton != null)
        {
            RepCheatButton.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// The interstitial runs before the debug check, so it is shown on every click. In debug, 5000
    /// is added to the profile and then to the display.
    /// </summary>
    public void MoneyCheatButtonClicked()
    {
        CytarenSdk.Instance.ShowInterstitial();
        if (HossimSettings.IsDebug)
        {
            int amount = 5000;
            PlayerProfile.CurrentPlayer.ReceiveMoney(amount);
            PlayerReceivedMoney(amount);
        }
        else
        {
            Debug.LogWarning("Cheating is not enabled, cannot add money and exp!");
        }
    }

    public void ExpCheatButtonClicked()
    {
        CytarenSdk.Instance.ShowInterstitial();
        if (HossimSettings.IsDebug)
        {
            // Adds a third of the exp span of the current level, scaled by a random factor from 1
            // to 1.5; with 400 for this level and 1000 for the next, the gain is 200 to 300.
            long nextLevelExpRequirement = PlayerProfile.CurrentPlayer.ExpRequiredForNextLevel();
            long currentLevelExpRequirement = PlayerProfile.CurrentPlayer.ExpRequiredForCurrentLevel();
            long expIncrease = (nextLevelExpRequirement - currentLevelExpRequirement) / 3;

            // Add some variance
            expIncrease = (long)(expIncrease * (1f + UnityEngine.Random.Range(0f, 0.5f)));

            PlayerProfile.CurrentPlayer.ReceiveExp(expIncrease);
            UIController.Instance.PlayerReceivedExp(expIncrease);
        }
        else
        {
            Debug.LogWarning("Cheating is not enabled, cannot add exp!");
        }
    }

    public void PremiumMoneyCheatButtonClicked()
    {
        CytarenSdk.Instance.ShowInterstitial();
        if (HossimSettings.IsDebug)
        {
            int amount = 100;
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(amount);
            PlayerReceivedPremiumMoney(amount);
        }
        else
        {
            Debug.LogWarning("Cheating is not enabled, cannot add premium money!");
        }
    }

    /// <summary>
    /// Adds 5 reputation to the profile, then updates the display and any open reputation dialog.
    /// </summary>
    public void ReputationCheatButtonClicked()
    {
        CytarenSdk.Instance.ShowInterstitial();
        if (HossimSettings.IsDebug)
        {
            int amount = 5;
            PlayerProfile.CurrentPlayer.ReceiveReputation(amount);
            UIController.Instance.PlayerReceivedRep(amount);
        }
        else
        {
            Debug.LogWarning("Cheating is not enabled, cannot add reputation!");
        }
    }

}
