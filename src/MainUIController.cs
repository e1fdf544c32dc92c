using DoozyUI;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Main in-game header UI with player bars and main buttons
/// </summary>
public class MainUIController : MonoBehaviour
{
    public _WatchGetMore watchGetMore;
    public TextMeshPro HospitalSignNameText;
    public LoaderBarWithIcon PlayerReputationBar;
    public LoaderBarWithIcon PlayerMoneyBar;
    public LoaderBarWithIcon PlayerPremiumMoneyBar;
    public LoaderBarWithIcon HospitalBeautyBar;
    public LoaderBarWithIcon PlayerExpBar;
    public TextMeshProUGUI HospitalRatingText;
    public LoaderBar GiftProgressLoaderBar;

    public GameObject MainStoreButton;
    private DOTweenAnimation mainStoreButtonAnim;
    public GameObject DiamondRVButton;
    public GameObject TicketCounterIcon;
    public TextMeshProUGUI TicketCounterText;

    public UIElement BottomRightButtonsPanel;
    public List<UIElement> BottomRightButtonsList;
    private bool isBottomRightListVisible;

    private float refreshCounter = 0f;
    private const float refreshInterval = 3f; // seconds

    // flip turn animations for bars begins
    public long CurrentShownMoney;
    public long CurrentShownExp;
    public long CurrentShownRep;
    public long CurrentShownPremiumMoney;
    public long CurrentShownHospitalBeauty;
    // flip turn animations for bars ends

    public const int _MyReward_CoinAmount = 2000;
    public const int _MyReward_DiamondAmount = 10;
    void Awake()
    {
        if (MainStoreButton != null)
        {
            mainStoreButtonAnim = MainStoreButton.GetComponent<DOTweenAnimation>();
        }
    }

    /// <summary>
    /// This method is called after hospital has been loaded.
    /// It is basically like Start method.
    /// </summary>
    public void HospitalLoaded()
    {
        CurrentShownMoney = PlayerProfile.CurrentPlayer.Money;
        CurrentShownPremiumMoney = PlayerProfile.CurrentPlayer.PremiumMoney;
        CurrentShownHospitalBeauty = AestheticsNeedManager.Instance.HospitalBeautyValue;
        CurrentShownExp = PlayerProfile.CurrentPlayer.Experience;
        CurrentShownRep = PlayerProfile.CurrentPlayer.Reputation;

        SetLocalizedButtonsText();

        CheckMoneyAnimation();
        CheckPremiumMoneyAnimation();
        RefreshHospitalBeautyUI();
        CheckExpAnimation();
        CheckRepAnimation();
        RefreshHospitalEfficiencyText();
        UpdateGiftProgressBar();

        RefreshBeautyBarVisibility();
        CheckBeautyIconAnimation();

        RefreshName(PlayerProfile.CurrentPlayer.Name);
    }


    public void SetLocalizedButtonsText()
    {
    }


    public void RefreshName(string text)
    {
        if (HospitalSignNameText != null)
        {
            HospitalSignNameText.text = text;
        }
    }

    public void RefreshHospitalEfficiencyText()
    {
        float overallPercentage = PlayerStatsManager.GetOverallCureRate();
        if (HospitalRatingText != null)
        {
            HospitalRatingText.text = string.Format(overallPercentage.ToString("P0"));
        }
    }

    /// <summary>
    /// FixedUpdateset of Monobehaviour.
    /// Main game loop.
    /// </summary>
    void FixedUpdate()
    {
        if (!GameLoopController.ShouldRunUpdate() || HossimSettings.IsTesting)
        {
            return;
        }

        refreshCounter += Time.deltaTime;
        if (refreshCounter >= refreshInterval)
        {
            refreshCounter = 0;
            RefreshHospitalEfficiencyText();
            RefreshBeautyBarVisibility();
        }

        UpdateDiamondRvButton();
        UpdateNotificationUI();
    }

    private void UpdateNotificationUI()
    {
        int totalBoxes = GiftManager.Instance.GetTotalStoredBoxes();

        // update ticket icon
        if (TicketCounterIcon != null)
        {
            TicketCounterIcon.gameObject.SetActive(totalBoxes > 0);
            if (TicketCounterText != null)
            {
                TicketCounterText.text = totalBoxes.ToString();
            }
        }
    }

    void UpdateDiamondRvButton()
    {
        if (DiamondRVButton != null)
        {
            bool shouldShowRvButton = (MobusiImplementation.Instance.GetAvailableRv(RewardVideoType.DiamondReward) > 0);
            if (DiamondRVButton.activeSelf != shouldShowRvButton)
            {
                DiamondRVButton.SetActive(shouldShowRvButton);
            }
        }
    }
    public void OpenGiftBoxWindow()
    {
        GiftBoxUIController.Instance.ToggleVisibility(true);
    }
    /// <summary>
    /// This method is called when user is wants to see settings window
    /// </summary>
    public void SettingsButtonClicked()
    {
        //触发插屏广告
        CytarenSdk.Instance.ShowInterstitial();
        SettingsUIController.Instance.ToggleVisibility(true);
    }

    /// <summary>
    /// This method is called when use wants to look at staff info
    /// </summary>
    public void StaffPanelButtonClicked()
    {
        StaffPanelController.Instance.ToggleVisibility(true);
    }

    /// <summary>
    /// This method is called when user wants to look at reputation level info
    /// </summary>
    public void ReputationLevelDialogClicked()
    {
        ReputationLevelDialog.Instance.ToggleVisibility(true);
    }

    /// <summary>
    /// This method is called when user wants to look at player level info
    /// </summary>
    public void PlayerLevelDialogClicked()
    {
        PlayerLevelDialog.Instance.ToggleVisibility(true);
    }

    /// <summary>
    /// This method is called when user wants to see shop UI
    /// </summary>
    public void MedicalStoreButtonClicked()
    {
        UIController.Instance.WarehouseShopController.ToggleVisibility(true);
        UIController.Instance.WarehouseShopController.ShowProduction();
    }

    /// <summary>
    /// This method is called when user wants to see warehouse UI
    /// </summary>
    public void WarehouseButtonClicked()
    {
        WarehouseUIController.Instance.ToggleVisibility(true);
    }

    /// <summary>
    /// This method is called when user wants to see Leagues UI
    /// </summary>
    public void LeaguesButtonClicked()
    {
        UIController.Instance.CityUIController.ToggleVisibility(true);
        UIController.Instance.CityUIController.ShowLeaguesButtonClicked();
    }

    /// <summary>
    /// This method is called when user wants to see city UI
    /// </summary>
    public void CityButtonClicked()
    {
        UIController.Instance.CityUIController.ShowCityButtonClicked();
    }

    public void ReturnToOwnHospitalClicked()
    {
        if(GameStateManager.IsVisitingHospital)
        {
            NeighbourRequestManager.Instance.RequestReturnToHospital();
        }

    }
    /// <summary>
    /// This method is called when user wants to see inbox UI
    /// </summary>
    public void InboxButtonClicked()
    {
        UIController.Instance.InboxUIController.ToggleVisibility(true);
    }

    public void BottomRightListClicked()
    {
        if (BottomRightButtonsPanel == null) { return; }

        bool shouldShow = isBottomRightListVisible;
        ToggleBottomRightButtonList(!shouldShow);
    }

    public void ToggleBottomRightButtonList(bool flag)
    {
        UIUtil.ShowHideUiElement(BottomRightButtonsPanel, flag);
        for (int i = 0; i < BottomRightButtonsList.Count; ++i)
        {
            UIUtil.ShowHideUiElement(BottomRightButtonsList[i], flag);
        }
        isBottomRightListVisible = flag;
    }

    private void CheckMoneyAnimation()
    {
        if (HossimSettings.IsTesting) { return; }

        if (PlayerMoneyBar != null)
        {
            PlayerMoneyBar.RestartTextAnimation(CurrentShownMoney, -1);
        }
    }

    public void AddShownMoney(long amount)
    {
        CurrentShownMoney += amount;
        CheckMoneyAnimation();
    }
    #region AddCoins function
    public void AddCoins()
    {
        CytarenSdk.PlayVideo(() =>
        {
            //完成观看，进入获得界面
            watchGetMore.TransformState(true, false);
            PlayerProfile.CurrentPlayer.ReceiveMoney(_MyReward_CoinAmount);
            CurrentShownMoney += _MyReward_CoinAmount;
            CheckMoneyAnimation();
        });
    }
    #endregion
    #region AddDiamonds function
    public void AddDiamonds()
    {
        CytarenSdk.PlayVideo(() =>
        {
            //完成观看，进入获得界面
            watchGetMore.TransformState(true, true);
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(_MyReward_DiamondAmount);
            CurrentShownPremiumMoney += _MyReward_DiamondAmount;
            CheckPremiumMoneyAnimation();
        });
    }
    #endregion

    public void AddMoney(int coinAmount, int diamondAmount, bool isDiamond = false)
    {
        if (isDiamond)
        {
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(diamondAmount);
            CurrentShownPremiumMoney += diamondAmount;
            CheckPremiumMoneyAnimation();
        }
        else
        {
            PlayerProfile.CurrentPlayer.ReceiveMoney(coinAmount);
            CurrentShownMoney += coinAmount;
            CheckMoneyAnimation();
        }
    }

    public void AddCoinAndDiamond(int coinAmount, int diamondAmount)
    {
        PlayerProfile.CurrentPlayer.ReceiveMoney(coinAmount);
        CurrentShownMoney += coinAmount;
        CheckMoneyAnimation();

        PlayerProfile.CurrentPlayer.ReceivePremiumMoney(diamondAmount);
        CurrentShownPremiumMoney += diamondAmount;
        CheckPremiumMoneyAnimation();
    }


    public void ShowMoneyGainIconAnim()
    {
        if (PlayerMoneyBar != null)
        {
            // we want them to stay, UI will manage if gain is not big enough, we dont need to check it
            PlayerMoneyBar.StartIconAnimation();
        }
    }

    /// <summary>
    /// This method is called by GUI to restart exp bar flip turn animation if needed.
    /// </summary>
    private void CheckExpAnimation()
    {
        if (HossimSettings.IsTesting) { return; }

        if (PlayerExpBar != null)
        {

            long startAmount = CurrentShownExp;
            long endAmount = PlayerProfile.CurrentPlayer.ExpRequiredForCurrentLevel();
            long maxAmount = PlayerProfile.CurrentPlayer.ExpRequiredForNextLevel();
            PlayerExpBar.RestartBarFillAnimation(startAmount, endAmount, maxAmount);

            string text = PlayerProfile.GetUserDisplayLevel(PlayerProfile.CurrentPlayer.Level).ToString();
            PlayerExpBar.ChangeText(text);
        }
    }

    public void AddShownExp(long amount)
    {
        CurrentShownExp += amount;
        CheckExpAnimation();
    }
    public void ShowExpGainIconAnim()
    {
        if (PlayerExpBar != null)
        {
            // we want them to stay, UI will manage if gain is not big enough, we dont need to check it
            PlayerExpBar.StartIconAnimation();
        }
    }

    /// <summary>
    /// This method is called by GUI to restart rep bar flip turn animation if needed.
    /// </summary>
    private void CheckRepAnimation()
    {
        if (PlayerReputationBar != null)
        {
            long startAmount = CurrentShownRep;
            long endAmount = PlayerReputationManager.GetPlayerReputationLevel(startAmount).RequiredReputation;
            long maxAmount = PlayerReputationManager.GetPlayerNextReputationLevel(startAmount).RequiredReputation;
            PlayerReputationBar.RestartBarFillAnimation(startAmount, endAmount, maxAmount);
            PlayerReputationBar.RestartTextAnimation(CurrentShownRep, -1);
        }
    }

    public void UpdateGiftProgressBar()
    {
        if (GiftProgressLoaderBar != null)
        {
            int currentCuredPatients = GiftManager.Instance.HappilyCuredPatients;
            int required = GiftManager.GetRequiredHappyPatientsForGift(PlayerProfile.CurrentPlayer.Level);
            float progress = (float)currentCuredPatients / required;
            GiftProgressLoaderBar.ChangeBarFill(progress);
        }
    }

    public void AddShownRep(long amount)
    {
        if(!PlayerReputationManager.CanGainReputation(CurrentShownRep, amount)){
            return;
        }
        CurrentShownRep += amount;
        CheckRepAnimation();
        UpdateGiftProgressBar();
    }
    public void ShowRepGainIconAnim()
    {
        if (PlayerReputationBar != null)
        {
            // we want them to stay, UI will manage if gain is not big enough, we dont need to check it
            PlayerReputationBar.StartIconAnimation();
        }
    }

    private void CheckPremiumMoneyAnimation()
    {
        if (PlayerPremiumMoneyBar != null)
        {
            PlayerPremiumMoneyBar.RestartTextAnimation(CurrentShownPremiumMoney, -1);
        }
    }

    public void AddShownPremiumMoney(long amount)
    {
        CurrentShownPremiumMoney += amount;
        CheckPremiumMoneyAnimation();
    }

    public void ShowPremiumMoneyGainIconAnim()
    {
        if (PlayerPremiumMoneyBar != null)
        {
            // we want them to stay, UI will manage if gain is not big enough, we dont need to check it
            PlayerPremiumMoneyBar.StartIconAnimation();
        }
    }

    private void RefreshBeautyBarVisibility()
    {
        bool shouldShow = AestheticsNeedManager.Instance.IsNeedExpected(AestheticsNeedManager.Instance.GetExpectedBaselineBeautyValue());
        shouldShow = false;
        if (HospitalBeautyBar != null)
        {
            if (HospitalBeautyBar.gameObject.activeInHierarchy != shouldShow)
            {
                HospitalBeautyBar.gameObject.SetActive(shouldShow);
                CheckBeautyIconAnimation();
            }
        }
    }

    public void CheckBeautyIconAnimation()
    {
        if (HospitalBeautyBar == null || !HospitalBeautyBar.gameObject.activeInHierarchy) { return; }

        if (!TutorialManager.Instance.IsBeautyTutorialCompleted())
        {
            HospitalBeautyBar.StartIconAnimation();
        }
        else
        {
            HospitalBeautyBar.StopIconAnimation();
        }
    }

    private void AnimateHospitalBeautyValue()
    {
        if (HospitalBeautyBar != null && HospitalBeautyBar.gameObject.activeInHierarchy)
        {
            string colorTierHex = UIUtil.GetColorTier(AestheticsNeedManager.Instance.GetCurrentHospitalAestheticsQuality());
            HospitalBeautyBar.RestartTextAnimation(CurrentShownHospitalBeauty, -1, colorTierHex);
        }
    }

    public void AddShownHospitalBeauty(long amount)
    {
        CurrentShownHospitalBeauty += amount;
        AnimateHospitalBeautyValue();
    }

    public void RefreshHospitalBeautyUI()
    {
        if (HospitalBeautyBar != null)
        {
            string colorTierHex = UIUtil.GetColorTier(AestheticsNeedManager.Instance.GetCurrentHospitalAestheticsQuality());
            string coloredText = UIUtil.GetColoredText(colorTierHex, CurrentShownHospitalBeauty.ToString());
            HospitalBeautyBar.ChangeText(coloredText);
        }

        RefreshBeautyBarVisibility();
    }

    public void ShowMainStoreButtonAnimation()
    {
        if (mainStoreButtonAnim != null)
        {
            UIUtil.StartStopDoTweenAnim(mainStoreButtonAnim, true);
        }
    }
}
