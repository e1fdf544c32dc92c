/*
 * Runs the advisor's alerts panel, rates hospital beauty, and fills a league list. Each of the
 * three alert list controllers rebuilds its `Data` from a game manager: thought types that have
 * alerts, hospital alerts, or special, VIP and blocked patients. `AdvisorUIController` shows one
 * list at a time, and while the game is idle it recounts all three once per second to drive the
 * badges and `TotalAlertsCount`. `AestheticsDefinition` turns reputation into an expected beauty
 * value by interpolating a fixed table. `AestheticsNeedManager` divides the accumulated beauty by
 * that value to choose one of eleven ratio levels, and also applies floor filth or decor effects
 * when a patient walks over a cell. `ReloadData` must run before `GetDataCount` or
 * `ScrollView.ReloadData`, because both read the rebuilt `Data`.
 */
using DG.Tweening;
using DoozyUI;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class AdvisorListControllerGeneralAlerts : EnhancedListController
{
    public AdvisorListControllerGeneralAlerts()
    {

    }

    public void Refresh()
    {
        // `Data` is rebuilt before the scroller reloads, so the scroller sizes and fills its cells
        // from the new rows.
        ReloadData();
        ScrollView.ReloadData();
    }

    public void ReloadData()
    {
        // The list is rebuilt from scratch on each call, so no row survives from an earlier
        // reload.
        Data.Clear();

        Dictionary<ThoughtType, List<PatientThought>> allThoughts = PatientThoughtManager.Instance.AllThoughts;

        // The keys of `AllThoughts` decide which thought types are considered. A type only gets a
        // row when its alert count is above zero, so types with thoughts but no alerts are left
        // out.
        foreach (ThoughtType thoughtType in allThoughts.Keys)
        {
            int thoughtCount = PatientThoughtManager.Instance.GetPatientAlertThoughtsCount(thoughtType);
            if (thoughtCount > 0)
            {
                Data.Add(new PatientThoughtListData(thoughtType));
            }
        }
    }

    public override void RefreshCellViewData(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        PatientThoughtListItem s = cellView as PatientThoughtListItem;
        // If the cell view is not a `PatientThoughtListItem`, the cast gives null and that row is
        // not drawn.
        PatientThoughtListData data = Data[dataIndex] as PatientThoughtListData;

        if (s != null)
        {
            s.Init(data.ThoughtType);
        }
    }
}

public class AdvisorListControllerInfoAlerts : EnhancedListController
{
    public AdvisorListControllerInfoAlerts()
    {

    }

    public void Refresh()
    {
        this.ReloadData();
        this.ScrollView.ReloadData();
    }

    public void ReloadData()
    {
        Data.Clear();
        // The alerts are copied into `Data` in the manager's order, one row per alert, with no
        // filtering.
        for(int i = 0; i < HospitalAlertManager.Instance.Alerts.Count; i++)
        {
            this.Data.Add(HospitalAlertManager.Instance.Alerts[i]);
        }
    }

    public override void RefreshCellViewData(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        HospitalAlertListItem s = cellView as HospitalAlertListItem;
        // `Data` here only ever holds `HospitalAlert` objects, so the cast matches whenever the
        // row came from `ReloadData`.
        HospitalAlert data = this.Data[dataIndex] as HospitalAlert;

        if (s != null)
        {
            s.Init(data);
        }
    }
}

public class AdvisorListControllerPatientAlerts : EnhancedListController
{
    public AdvisorListControllerPatientAlerts()
    {

    }

    public void Refresh()
    {
        ReloadData();
        ScrollView.ReloadData();
    }

    /// <summary>
    /// Loads in all of the VIP and Special patients, as well as blocked patients.
    /// Not actually a refresh, as it's just reloading the data. Should only be called when the tab is open
    /// </summary>
    public void ReloadData()
    {
        // The rows are added in a fixed order: special patients, then VIPs, then patients blocked
        // for regular reasons, then patients blocked on dialogs.
        Data.Clear();
        // Load in VIP and Special
        for(int i = 0; i < PersonManager.SpecialPatientCount; i++)
        {
            // One in Special List
            Data.Add(PersonManager.SpecialPatientsInHospital[i]);
        }
        // The loops are bounded by `SpecialPatientCount` and `VipPatientCount`, not by the lists'
        // own lengths, so each count must not exceed the size of its list.
        for(int j = 0; j < PersonManager.VipPatientCount; j++)
        {
            // One in VIP list
            Data.Add(PersonManager.VipPatientsInHospital[j]);
        }

        // Get blocked patients
        List<Patient> blockedPatients = PatientBlockerManager.Instance.GetBlockedPatientsWithBlockerType(PatientBlockerManager.RegularBlockerTypes);

        // Load int regular blocked patients
        for(int k = 0; k < blockedPatients.Count; k++)
        {
            Data.Add(blockedPatients[k]);
        }

        // Load in Dialog blocked patients
        // Avoid loading in VIP and Special patients (get them from the manager instead, because the data is more accurate)
        List<Patient> blockedDialogPatients = PatientBlockerManager.Instance.GetBlockedPatientsWithBlockerType(PatientBlockerManager.DialogBlockerTypes);

        for(int l = 0; l < blockedDialogPatients.Count; l++)
        {
            // VIP and Special patients were already added from `PersonManager`, so they are
            // skipped here. This stops them appearing a second time through the dialog-blocked
            // query.
            if(blockedDialogPatients[l].PatientClass != PatientClass.Vip && blockedDialogPatients[l].PatientClass != PatientClass.Special)
            {
                Data.Add(blockedDialogPatients[l]);
            }
        }
    }

    public override void RefreshCellViewData(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        // Patient rows can be any `Patient`, including those taken from the blocker lists. The row
        // is only drawn when the view casts to `PatientListItem`.
        Patient data = this.Data[dataIndex] as Patient;
        PatientListItem s = cellView as PatientListItem;

        if (s != null)
        {
            s.Init(data);
        }
    }
}

public class AdvisorUIController : MonoBehaviour, IUpdateableUIElement
{
    /// <summary>
    /// List mode for scroll view.
    /// </summary>
    private enum ListMode
    {
        General,
        Patients,
        Info
    }

    /// <summary>
    /// This decides which of the three lists `Refresh` shows. It is set by the `Show*` methods and
    /// by `MainAlertsButtonClicked`.
    /// </summary>
    ListMode currentListMode = ListMode.General;

    // Serialized Data
    [SerializeField]
    AdvisorListControllerPatientAlerts PatientAlertsList;

    [SerializeField]
    AdvisorListControllerGeneralAlerts GeneralAlertsList;

    [SerializeField]
    AdvisorListControllerInfoAlerts InfoAlertsList;

    public GameObject GeneralAlertsCountBubble;
    public TextMeshProUGUI GeneralAlertsCountText;
    public GameObject PatientAlertsCountBubble;
    public TextMeshProUGUI PatientAlertsCountText;
    public GameObject InfoAlertsCountBubble;
    public TextMeshProUGUI InfoAlertsCountText;

    public UIElement AdvisorListDrawer;

    [SerializeField]
    private TabButtonGroupController AlertTabsController;

    /// <summary>
    /// All three lists share this one label. Whichever list was refreshed last decides whether it
    /// is visible.
    /// </summary>
    public GameObject NoAlertsLabel;

    private float refreshTimer = 0f;
    private const float RefreshInterval = 1f;

    /// <summary>
    /// This is reset to 0 and rebuilt from the three counts on each one-second tick. Between ticks
    /// it keeps the previous sum.
    /// </summary>
    public int TotalAlertsCount = 0;

    /// <summary>
    /// Lifecycle method
    /// </summary>
    public void Start()
    {
        // Add update reference
        UIUpdateManager.Instance.AddUpdateableElement(this);
    }

    /// <summary>
    /// Lifecycle method
    /// </summary>
    public void UpdateStep(float timeDelta)
    {
        // Outside `GameState.Idle` nothing is updated, not even the timer, so the badges stay
        // frozen until the game is idle again.
        if (GameStateManager.Instance.CurrentGameState != GameState.Idle)
        {
            return;
        }

        refreshTimer += timeDelta;

        // The timer is reset to 0 rather than reduced by the interval. With a delta of 0.7 s, the
        // tick fires at 1.4 s and counting starts again from 0.
        if (refreshTimer >= RefreshInterval)
        {
            refreshTimer = 0f;

            // Update totals
            TotalAlertsCount = 0;

            // `TotalAlertsCount` was just reset, so all three button updates must run on this tick
            // for the total to be complete. Each count also rebuilds that list's `Data` without
            // reloading its scroller.
            UpdateGeneralAlertsButton();
            UpdatePatientAlertsButton();
            UpdateInfoAlertsButton();
        }
    }

    /// <summary>
    /// Calls the correct refresh method, depending on what mode the list is in
    /// </summary>
    public void Refresh()
    {
        // Only refresh if the game is not transitioning
        if(!GameLoopController.ShouldRunUpdate())
        {
            // When `ShouldRunUpdate` is false, the lists keep whatever visibility they had before.
            return;
        }

        // First, hide all lists
        this.HideAllLists();

        // Next, refresh the list that should be showing
        if (this.currentListMode == ListMode.General)
        {
            this.RefreshGeneralAlertsList();
        }
        else if (this.currentListMode == ListMode.Patients)
        {
            this.RefreshPatientsList();
        }
        else if(this.currentListMode == ListMode.Info)
        {
            this.RefreshInfoAlertsList();
        }
    }

    /// <summary>
    /// Used to hide all lists at the start of UI updating.
    /// Will show just one list after being called
    /// </summary>
    private void HideAllLists()
    {
        if(this.InfoAlertsList != null)
        {
            this.InfoAlertsList.gameObject.SetActive(false);
        }
        if (this.GeneralAlertsList != null)
        {
            this.GeneralAlertsList.gameObject.SetActive(false);
        }
        if (this.PatientAlertsList != null)
        {
            this.PatientAlertsList.gameObject.SetActive(false);
        }
    }

    private void RefreshGeneralAlertsList()
    {        
        if (this.GeneralAlertsList != null)
        {
            this.GeneralAlertsList.Refresh();
            // The list is refreshed before it is activated, and the label then reads the count
            // from the freshly rebuilt `Data`.
            this.GeneralAlertsList.gameObject.SetActive(true);

            // Check if there are any records
            int recordCount = this.GeneralAlertsList.GetDataCount();

            if (this.NoAlertsLabel != null)
            {
                // The label shows when the count is 0 or less, and hides as soon as there is at
                // least one row.
                this.NoAlertsLabel.SetActive(recordCount <= 0);
            }
        }
    }

    private void RefreshPatientsList()
    {
        if (this.PatientAlertsList != null)
        {
            this.PatientAlertsList.Refresh();
            this.PatientAlertsList.gameObject.SetActive(true);

            // Check if there are any records
            int recordCount = this.PatientAlertsList.GetDataCount();

            if(this.NoAlertsLabel != null)
            {
                this.NoAlertsLabel.SetActive(recordCount <= 0);
            }
        }
    }

    private void RefreshInfoAlertsList()
    {
        if (this.InfoAlertsList != null)
        {
            this.InfoAlertsList.Refresh();
            this.InfoAlertsList.gameObject.SetActive(true);

            // Check if there are any records
            int recordCount = this.InfoAlertsList.GetDataCount();

            if (this.NoAlertsLabel != null)
            {
                this.NoAlertsLabel.SetActive(recordCount <= 0);
            }
        }
    }

    /// <summary>
    /// Update General Alerts Button
    /// </summary>
    private void UpdateGeneralAlertsButton()
    {
        // This call always rebuilds `GeneralAlertsList.Data`, so the badge reflects the thought
        // manager's current state.
        int generalAlertsCount = this.GetGeneralAlertsCount(true);

        if (this.GeneralAlertsCountBubble != null)
        {
            // The badge only appears for a positive count. The text is still set when the count is
            // 0, but the badge is hidden then.
            this.GeneralAlertsCountBubble.SetActive(generalAlertsCount > 0);
        }
        if (this.GeneralAlertsCountText != null)
        {
            GeneralAlertsCountText.text = generalAlertsCount.ToString();
        }

        // Each button update adds its own count, so `TotalAlertsCount` is the sum of the three
        // list row counts.
        this.TotalAlertsCount += generalAlertsCount;
    }

    private void UpdateInfoAlertsButton()
    {
        int infoAlertsCount = this.GetInfoAlertsCount(true);

        if (this.InfoAlertsCountBubble != null)
        {
            this.InfoAlertsCountBubble.SetActive(infoAlertsCount > 0);
        }
        if (this.InfoAlertsCountText != null)
        {
            InfoAlertsCountText.text = infoAlertsCount.ToString();
        }

        this.TotalAlertsCount += infoAlertsCount;
    }

    private void UpdatePatientAlertsButton()
    {
        int patientAlertsCount = this.GetPatientAlertsCount(true);

        if ( this.PatientAlertsCountBubble != null)
        {
            this.PatientAlertsCountBubble.SetActive(patientAlertsCount > 0);
        }
        if (this.PatientAlertsCountText != null)
        {
            PatientAlertsCountText.text = patientAlertsCount.ToString();
        }

        this.TotalAlertsCount += patientAlertsCount;
    }

    /// <summary>
    /// Gets the number of general alerts records available for display
    /// </summary>
    /// <param name="reload">Flag to reload the data before getting the count. Defaults to true</param>
    /// <returns></returns>
    private int GetGeneralAlertsCount(bool reload = true)
    {
        // A missing list counts as 0. Otherwise `Data` is rebuilt before it is counted.
        if (this.GeneralAlertsList != null)
        {
            GeneralAlertsList.ReloadData();
            return this.GeneralAlertsList.GetDataCount();
        }

        return 0;
    }

    /// <summary>
    /// Gets the number of info alerts records available for display
    /// </summary>
    /// <param name="reload">Flag to reload the data before getting the count. Defaults to true</param>
    /// <returns></returns>
    private int GetInfoAlertsCount(bool reload = true)
    {
        if (this.InfoAlertsList != null)
        {
            InfoAlertsList.ReloadData();
            return this.InfoAlertsList.GetDataCount();
        }

        return 0;
    }

    /// <summary>
    /// Gets the number of patient alerts records available for display
    /// </summary>
    /// <param name="reload">Flag to reload the data before getting the count. Defaults to true</param>
    /// <returns></returns>
    private int GetPatientAlertsCount(bool reload = true)
    {
        // This is the only count method that checks `reload`. With false, it returns the size of
        // the last rebuilt `Data`.
        if (this.PatientAlertsList != null)
        {
            if (reload)
            {
                PatientAlertsList.ReloadData();
            }
            return this.PatientAlertsList.GetDataCount();
        }

        return 0;
    }

    public void ShowGeneralAlerts()
    {
        currentListMode = ListMode.General;
        this.Refresh();
    }

    public void ShowPatientAlerts()
    {
        currentListMode = ListMode.Patients;
        this.Refresh();
    }

    public void ShowInfoAlerts()
    {
        currentListMode = ListMode.Info;
        this.Refresh();
    }

    public void MainAlertsButtonClicked()
    {
        // Patients take priority, then general alerts, then info. Info is chosen even when it is
        // empty too. Tab indices 0, 1 and 2 correspond to Patients, General and Info in that
        // order.
        if(this.GetPatientAlertsCount(true) > 0)
        {
            this.currentListMode = ListMode.Patients;
            this.AlertTabsController.TabButtonClicked(0);
        }
        else if(this.GetGeneralAlertsCount(true) > 0)
        {
            this.currentListMode = ListMode.General;
            this.AlertTabsController.TabButtonClicked(1);
        }
        else 
        {
            this.currentListMode = ListMode.Info;
            this.AlertTabsController.TabButtonClicked(2);
        }
        
        // Opening the drawer runs `Refresh`, so the list for the mode chosen above is the one that
        // gets shown.
        this.ToggleVisibility(true);
    }

    public void ToggleVisibility(bool flag)
    {
        if(!flag)
        {
            // Closing the drawer clears the UI display mode and hides thought bubbles before the
            // drawer is hidden.
            UIStateManager.DisplayMode = UIDisplayMode.None;
            PatientThoughtDisplayManager.Instance.HideThoughtBubbles();
        }
        else
        {
            // The display mode is set before `Refresh`, so the Alerts mode is already active while
            // the list rebuilds.
            UIStateManager.DisplayMode = UIDisplayMode.Alerts;
            // Ensure the list is populated every time the drawer shows
            this.Refresh();
        }

        UIUtil.ShowHideUiElement(this.AdvisorListDrawer, flag);
    }

    /// <summary>
    /// Response to Advisor Interactable's On Show Method
    /// </summary>
    public void OnShow()
    {
        // Only do this once per playthrough
        if(!PlayerPrefsManager.GetIsInfoDialogShown(PlayerPrefsManager.AlertInfoDialogShownKey)
            && !TutorialManager.Instance.IsGuidedTutorialActive)
        {
            GenericAdvisorDialog.Instance.ShowAlertsInfoDialog();
        }
        // The flag is set on every show, even when the dialog was held back by an active guided
        // tutorial. In that case the dialog is never shown later.
        PlayerPrefsManager.SetIsInfoDialogShown(PlayerPrefsManager.AlertInfoDialogShownKey, true);
    }

    /// <summary>
    /// Response to Advisor Interactable's On Hide Method
    /// </summary>
    public void OnHide()
    {

    }
}

public class AestheticsDefinition
{
    // Local Data
    private static List<ExpectedBeautyWeek> expectedBeautyWeeks;
    /// <summary>
    /// This is the number of interpolation steps between two table rows. Changing it changes both
    /// the reputation step size and the beauty step size in `GetExpectedBaselineBeauty`.
    /// </summary>
    public static int stepsPerWeek = 6;
    public static List<BeautyQualityLevel> BeautyQualityLevels;
    /// <summary>
    /// This holds the last level in `BeautyQualityLevels` flagged `IsBaseline`. It stays null if no
    /// level is flagged.
    /// </summary>
    public static BeautyQualityLevel BaselineBeautyRatio;

    static AestheticsDefinition()
    {
        // The levels list must exist before the loop below, which reads it to assign indices and
        // find the baseline.
        InitExpectedBeautyWeeks();
        InitBeautyQualityLevels();

        // For each level, assign a level index
        for (int levelIndex = 0; levelIndex < BeautyQualityLevels.Count; levelIndex++)
        {
            if (BeautyQualityLevels[levelIndex] != null)
            {
                // `LevelIndex` equals the level's position in the list, so it matches the index
                // returned by `GetCurrentBeautyQualityLevelIndex`.
                BeautyQualityLevels[levelIndex].LevelIndex = levelIndex;

                // Save the baseline level
                if(BeautyQualityLevels[levelIndex].IsBaseline)
                {
                    BaselineBeautyRatio = BeautyQualityLevels[levelIndex];
                }
            }
        }
    }

    private static void InitExpectedBeautyWeeks()
    {
        // Each row pairs a reputation threshold with the expected beauty from that threshold
        // onward. Thresholds must rise strictly, or the band search and step division break down.
        expectedBeautyWeeks = new List<ExpectedBeautyWeek>()
        {
            new ExpectedBeautyWeek(300, 105),
            new ExpectedBeautyWeek(900, 230),
            new ExpectedBeautyWeek(1700, 330),
            new ExpectedBeautyWeek(3000, 600),
            new ExpectedBeautyWeek(5000, 670),
            new ExpectedBeautyWeek(6500, 830),
            new ExpectedBeautyWeek(9000, 900),
            new ExpectedBeautyWeek(11000, 1300),
            new ExpectedBeautyWeek(14000, 1450),
            new ExpectedBeautyWeek(20000, 2300),
            new ExpectedBeautyWeek(31000, 2900),
            new ExpectedBeautyWeek(40000, 3600)
        };
    }

    private static void InitBeautyQualityLevels()
    {
        // The first argument is the beauty ratio a level requires.
        // `GetCurrentBeautyQualityLevelIndex` scans from the end and takes the first level at or
        // below the current ratio, so the ratios must rise with the index, starting at 0.
        BeautyQualityLevels = new List<BeautyQualityLevel>()
        {
            // Bad
            new BeautyQualityLevel( 0f, -.05f,  0f, 0f, false, "bad_medal", false),
            new BeautyQualityLevel( .8f, -.025f, 0f, 0f, false, "bad_circle", false),
            // Bronze
            new BeautyQualityLevel( 1f, 0f, 0f, 0f, true, "bronze_circle", false),
            new BeautyQualityLevel(1.25f, .025f, 0f, .025f, false, "bronze_medal", false),
            new BeautyQualityLevel(1.5f, .025f, 0f, .05f, false, "bronze_star", false),
            // Silver
            new BeautyQualityLevel(1.75f, .025f, .025f, .05f, false, "silver_circle", true),
            new BeautyQualityLevel(2f, .05f, .025f, .075f, false, "silver_medal", true),
            new BeautyQualityLevel(2.25f, .05f, .025f, .1f, false, "silver_star", true),
            // Gold
            new BeautyQualityLevel(2.5f, .05f, .05f, .1f, false, "gold_circle", true),
            new BeautyQualityLevel(2.75f, .075f, .05f, .15f, false, "gold_medal", true),
            new BeautyQualityLevel(3f, .075f, .075f, .2f, false, "gold_star", true),
        };
    }

    public static int GetExpectedBaselineBeauty(long reputation)
    {
        // Using the defined data, we can generate values for each week
        // using interpolation 

        // Get range for reputation
        int rangeIndex = 0; // Default for initial range
        if (reputation < expectedBeautyWeeks[0].ReputationNeeded)
        {
            // Below the first defined week, use the first value
            return expectedBeautyWeeks[0].ExpectedBeauty;
        }
        // The loop finds the band where `row[i]` ≤ reputation < `row[i+1]`. Reaching the last row
        // returns its beauty directly, so any reputation of 40000 or more gives 3600.
        for (; rangeIndex < expectedBeautyWeeks.Count; rangeIndex++)
        {
            if(rangeIndex == expectedBeautyWeeks.Count -1)
            {
                // We are at the max defined week, just use the max value
                return expectedBeautyWeeks[rangeIndex].ExpectedBeauty;
            }

            // Check to see if the given rep is in the range between this index and the next
            if (reputation >= expectedBeautyWeeks[rangeIndex].ReputationNeeded
                && reputation < expectedBeautyWeeks[rangeIndex+1].ReputationNeeded)
            {
                break;
            }
        }

        // First, get the percentage of the way the current reputation is through 
        // this rep range (the amount between reqRep1 and reqRep2)
        long repWithinRange = reputation - expectedBeautyWeeks[rangeIndex].ReputationNeeded;

        // How many steps are we allowed between this reputation level and the next
        // stepsPerWeek steps between weeks
        long repRangeSteps = (expectedBeautyWeeks[rangeIndex + 1].ReputationNeeded - expectedBeautyWeeks[rangeIndex].ReputationNeeded) / AestheticsDefinition.stepsPerWeek;

        // Of those steps, how far into them have we acutally gone?
        int stepsIn = (int)(repWithinRange / repRangeSteps);

        // Get the difference in expected beauty values between the current level and the next one
        int beautyWeekRange = (expectedBeautyWeeks[rangeIndex+1].ExpectedBeauty - expectedBeautyWeeks[rangeIndex].ExpectedBeauty) / AestheticsDefinition.stepsPerWeek;

        return expectedBeautyWeeks[rangeIndex].ExpectedBeauty + (stepsIn * beautyWeekRange);
    }

    public static BeautyQualityLevel GetBeautyQualityLevel(int index)
    {
        // Any index outside 0..Count−1 returns null instead of throwing.
        if (index < 0 || index >= BeautyQualityLevels.Count)
        {
            // Invalid level, indicates full prestige!
            return null;
        }

        return AestheticsDefinition.BeautyQualityLevels[index];
    }
}

public class AestheticsNeedManager : PatientNeedManager
{
    public static AestheticsNeedManager Instance
    {
        get
        {
            // The single instance is created the first time it is accessed and then reused.
            if (instance == null)
            {
                instance = new AestheticsNeedManager();
            }
            return instance;
        }
    }

    public override PatientNeedType ManagedNeed
    {
        get
        {
            return PatientNeedType.Aesthetics;
        }
    }

    // Local Data
    public int HospitalBeautyValue = 0;

    private static AestheticsNeedManager instance = null;

    public static List<PatientNeedLevel> AestheticsNeedLevels = new List<PatientNeedLevel>()
    {
        new AestheticsNeedLevel(AestheticsNeedQuality.None, "UI_PLAYERREP_NEEDS_NONE_TEXT"),
        new AestheticsNeedLevel(AestheticsNeedQuality.Aesthetics, "UI_PLAYERREP_NEEDS_AESTHETICS_TEXT")
    };

    public class AestheticsNeedLevel : PatientNeedLevel
    {
        public AestheticsNeedQuality Quality;

        public AestheticsNeedLevel(AestheticsNeedQuality quality, string name) : base(name)
        {
            NameKey = name;
            this.Quality = quality;
        }

        public override int GetQuality()
        {
            return (int)this.Quality;
        }
    }

    public override List<PatientNeedManager.PatientNeedLevel> GetDefinedNeedLevels()
    {
        return AestheticsNeedManager.AestheticsNeedLevels;
    }

    /// <summary>
    /// This returns true for every level, whichever one is passed in.
    /// </summary>
    public override bool ShouldSateNeedOnInit(PatientNeedManager.PatientNeedLevel level)
    {
        // Always sate aesthetics
        return true;
    }

    /// <summary>
    /// Called by AestheticsAction upon placement of aesthetics objects
    /// </summary>
    /// <param name="value"></param>
    public void UpdateHospitalBeauty(int value)
    {
        // This keeps a running total. The UI is told the delta, not the new total.
        HospitalBeautyValue += value;

        // Let the UIManager know the player increased beauty to animate the UI
        UIController.Instance.PlayerIncreasedHospitalBeauty(value);
    }

    /// <summary>
    /// Called each time and aesthetics object is placed, to calculate % completion
    /// </summary>
    /// <returns>The baseline beauty that the level currently has</returns>
    public int GetExpectedBaselineBeautyValue()
    {
        // This is used to calculate what level the need currently is at

        // First get the current reputation level they are trying to achieve
        long currentReputation = PlayerProfile.CurrentPlayer.Reputation;

        // Now get the reputation level the player actually is at
        PlayerReputationLevel pLevel = PlayerReputationManager.GetPlayerReputationLevel(currentReputation);

        // Sanity check for undefined levels
        if (pLevel == null || pLevel.ExpectedAesthetics == AestheticsNeedQuality.None)
        {
            // A missing reputation level, or one expecting no aesthetics, gives 0.
            // `GetCurrentBeautyRatio` then treats that as a ratio of 1.
            return 0;
        }

        // Using our definitions in AestheticsDefinition, we want to figure out 
        // which level this correlates to vs the current reputation
        // We'll figure out more granular details per weekly index in AestheticsDefinition.GetExpectedBaselineBeauty
        return AestheticsDefinition.GetExpectedBaselineBeauty(currentReputation);
    }

    private float GetCurrentBeautyRatio()
    {
        // Expect 100% progress if the expected beauty is 0
        int expectedBeauty = this.GetExpectedBaselineBeautyValue();
        if (expectedBeauty == 0)
        {
            // With a ratio of 1, the index scan settles on the first level whose required ratio is
            // ≤1 (`bronze_circle`, index 2). This happens regardless of how much beauty has been
            // placed.
            return 1f;
        }

        int actualBeauty = this.HospitalBeautyValue;
        // For example, with an expected value of 262 and an actual value of 400, the ratio is
        // about 1.53.
        return ((float)actualBeauty) / ((float)expectedBeauty);
    }

    public int GetCurrentBeautyQualityLevelIndex()
    {
        float currentRatio = this.GetCurrentBeautyRatio();

        // Work backwards to figure out what level the hospital currently is at
        for (int i = AestheticsDefinition.BeautyQualityLevels.Count - 1; i >= 0; i--)
        {
            BeautyQualityLevel bLevel = AestheticsDefinition.BeautyQualityLevels[i];

            // If the current ratio is greater or equal to, this is the level we want
            if (currentRatio >= bLevel.RequiredBeautyRatio)
            {
                // A ratio of 1.53 passes the 3, 2.75, … 1.75 checks without matching and stops at
                // 1.5, which is index 4. Ratios of 3 or more return the last index.
                return i;
            }
        }

        // Should never get here, since the first level defines ratio of 0
        return 0;
    }

    public BeautyQualityLevel GetCurrentBeautyQualityLevel()
    {
        int index = this.GetCurrentBeautyQualityLevelIndex();
        return AestheticsDefinition.BeautyQualityLevels[index];
    }

    private BeautyQualityLevel GetNextBeautyQualityLevel()
    {
        int index = this.GetCurrentBeautyQualityLevelIndex();
        // At the top level, the current level is returned as its own next level. The next-level
        // target and icon then repeat the current ones.
        if(index >= AestheticsDefinition.BeautyQualityLevels.Count -1)
        {
            // We are at the max, return the same level.
            // Will show max prestige
            return AestheticsDefinition.BeautyQualityLevels[index];
        }
        return AestheticsDefinition.BeautyQualityLevels[index + 1];
    }

    /// <summary>
    /// Returns -1,0,1 if the current quality level is below,equal or above,respectively, the baseline quality
    /// </summary>
    /// <returns></returns>
    public int GetCurrentHospitalAestheticsQuality()
    {
        BeautyQualityLevel currentLevel = this.GetCurrentBeautyQualityLevel();
        // The level flagged `IsBaseline` counts as equal. All other levels are compared with it by
        // required ratio.
        if(currentLevel.IsBaseline)
        {
            return 0;
        }
        
        // Get the baseline level
        BeautyQualityLevel baseilineLevel = AestheticsDefinition.BaselineBeautyRatio;
        // This uses `BaselineBeautyRatio`, which is set in the static constructor. With the table
        // above that is the ratio-1 entry, so the two lower entries return −1 and all higher
        // entries return 1.
        if(currentLevel.RequiredBeautyRatio < baseilineLevel.RequiredBeautyRatio)
        {
            // Lower than the baseline
            return -1;
        }
        else
        {
            // Must be greater than baseline
            return 1;
        }
    }

    public string GetCurrentBeautyQualityName()
    {
        BeautyQualityLevel level = this.GetCurrentBeautyQualityLevel();
        if(level == null)
        {
            return string.Empty;
        }
        return level.GetName();
    }

    public Sprite GetCurrentBeautyQualityIcon()
    {
        BeautyQualityLevel level = this.GetCurrentBeautyQualityLevel();
        if (level == null)
        {
            return null;
        }
        return level.GetIcon();
    }

    public int GetNextBeautyQualityReqBeauty()
    {
        BeautyQualityLevel level = this.GetNextBeautyQualityLevel();

        // For example, with an expected value of 262 and a next level of ratio 1.75, this returns
        // (int)(262 × 1.75) = 458.
        return this.GetBeautyLevelReqBeauty(level);
    }

    public string GetNextBeautyQualityName()
    {
        BeautyQualityLevel level = this.GetNextBeautyQualityLevel();
        if (level == null)
        {
            return string.Empty;
        }
        return level.GetName();
    }

    public Sprite GetNextBeautyQualityIcon()
    {
        BeautyQualityLevel level = this.GetNextBeautyQualityLevel();
        if (level == null)
        {
            return null;
        }
        return level.GetIcon();
    }

    /// <summary>
    /// Return if we are at max prestige
    /// </summary>
    /// <returns></returns>
    public bool IsMaxBeautyQuality()
    {
        int index = this.GetCurrentBeautyQualityLevelIndex();

        // This is true only when the current ratio reaches the last level's requirement, which is
        // 3 with the table above.
        return index >= AestheticsDefinition.BeautyQualityLevels.Count - 1;
    }

    public int GetBeautyLevelReqBeauty(BeautyQualityLevel beautyLevel)
    {
        if (beautyLevel == null)
        {
            return 0;
        }

        int expectedBeauty = this.GetExpectedBaselineBeautyValue();

        // The product is truncated toward zero, so targets round down. When the expected value is
        // 0, every level requires 0.
        return (int)((float)expectedBeauty * beautyLevel.RequiredBeautyRatio);
    }

    public void PatientWalkedOverCell(Patient patient, GridCell cell)
    {
        if (patient == null || cell == null) return;

        // The filth notification fires before the room check below, so it also fires on room-owned
        // cells.
        if (cell.IsReallyFilthy)
        {
            // Notify that we touched filth
            TutorialActionManager.PatientWalkedOverFilth(patient);
        }

        // If this is a private room, this doesn't apply
        if (cell.IsRoomOwned) return;

        // Case: Really high filth, gain a negative
        if (cell.Filth >= HossimSettings.HighCellFilth)
        {
            PatientThoughtManager.Instance.AddThought(cell, ThoughtType.FilthyFloor);

            patient.AddPatientThought(ThoughtType.FilthyFloor);

            float filthPenalty = GetFilthyFloorHappinessLoss();
            // The half-step loss is passed through `GetPatientHappinessLoss` with the patient's
            // class before it is added to happiness.
            filthPenalty = PatientManager.GetPatientHappinessLoss(filthPenalty, patient.PatientClass);
            patient.Happiness += filthPenalty;
        }
        else if (HossimSettings.RandomDecorHappinessEnabled)
        {
            // Case: Regular filth or maybe some cleaned, do regular check, chance for RNG happiness bonus
            CheckRandomHappinessForPatient(patient, cell);
        }
    }

    public float GetFilthyFloorHappinessLoss()
    {
        // Return the defined filthy floor happiness penalty
        // Two steps for every penalty since this happens the most often
        return HossimSettings.HappinessPenaltyFilthyFloor/2;
    }

    private void CheckRandomHappinessForPatient(Patient patient, GridCell cell)
    {
        if(cell == null || patient == null)
        {
            return;
        }

        // Cells whose modifier is below the configured minimum never roll, so low-decor floors
        // give no chance at a bonus.
        int hapMod = cell.HappinessModifier;
        if(hapMod < HossimSettings.MinCellDecorForRandomHappinessChance)
        {
            // Cell doesn't have enough decor to even roll for a chance
            return;
        }

        // `Random.Range` with float bounds can return both 0 and 1, and the check uses ≤. A chance
        // of 1 therefore always passes and a chance of 0 almost never does.
        float rand = UnityEngine.Random.Range(0f, 1f);
        if(rand <= HossimSettings.DecorRandomHappinessChance)
        {
            // Determine the amount of happiness the user will gain
            // Percentage of the way from min to max decor we have
            float decorPercentage = (float)hapMod / (float)HossimSettings.MaxCellHappinessModifier;

            // Apply that percentage difference between these min and max defined happiness boosts
            // to get our hap gain
            int hapMin = HossimSettings.MinDecorHappinessGain;
            int hapMax = HossimSettings.MaxDecorHappinessGain;
            // The gain scales linearly from min to max with decor share. For example, with a
            // modifier of 5 out of 10, a min of 2 and a max of 6, the gain is (int)(0.5×4 + 2) =
            // 4. Fractions are truncated.
            int happinessGain = (int)(decorPercentage * (hapMax - hapMin) + hapMin);

            patient.Happiness += happinessGain;
            // The floating text is placed one unit above the patient and shows the same
            // whole-number gain that was added.
            VFXManager.Instance.CreateWorldTextParticles(patient.Position + new Vector3(0, 1f, 0), WorldVFXType.WorldHappinessUp, happinessGain, 0f, 1f, 0.5f);
        }
    }
}

/// <summary>
/// An enhanced list controller that only accepts List<LeagueContainer> objects.
/// It should be populated with a list containing all leagues, which will display data accordingly.
/// </summary>
public class AllLeaguesListController : EnhancedListController
{
    public AllLeaguesListController()
    {

    }

    /// <summary>
    /// Use to load in the leagues. If passed null, the list will refresh to an empty state
    /// </summary>
    /// <param name="Leagues"></param>
    public void RefreshList(List<LeagueContainer> Leagues)
    {
        if (Data == null)
        {
            // `Data` is created if it doesn't exist yet, so this method can run before anything
            // else has set up the list.
            Data = new List<object>();
        }
        else
        {
            Data.Clear();
        }

        if (Leagues == null)
        {
            // A null list still reloads the scroller, so rows left over from an earlier call are
            // cleared from view.
            this.ScrollView.ReloadData();
            return;
        }

        for (int i = 0; i < Leagues.Count; i++)
        {
            Data.Add(Leagues[i]);
        }

        this.ScrollView.ReloadData();
    }

    public override void RefreshCellViewData(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        LeagueListItem s = cellView as LeagueListItem;

        LeagueContainer data = Data[dataIndex] as LeagueContainer;

        // `s` is used without a null check, so every cell prefab must be a `LeagueListItem`.
        // `dataIndex` is passed along as the row's position in the full list.
        s.Refresh(data, dataIndex);
    }
}
