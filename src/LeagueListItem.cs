/*
 * Fills one row of a scrolling league list from a LeagueContainer and the row's position in that
 * list. The position picks the medal sprite and is compared with LeagueManager.CurrentLeagueIndex
 * to mark the player's own league, so rows must be passed in the same order as
 * LeagueManager.AllLeagues. Each bonus line is shown only when its value is positive. Every
 * optional UI reference is null-checked, so a prefab may leave any of them unassigned.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class LeagueListItem : EnhancedScrollerCellView
{
    #region SERIALIZE_FIELDS
    [SerializeField]
    private Image LeagueSprite;

    [SerializeField]
    private Image BackgroundLeagueSprite;

    [SerializeField]
    private TextMeshProUGUI LeagueName;

    [SerializeField]
    private TextMeshProUGUI MoneyStorageBonus;

    [SerializeField]
    private TextMeshProUGUI StaffEnergyBonus;

    [SerializeField]
    private TextMeshProUGUI PatientHappinessBonus;

    [SerializeField]
    private TextMeshProUGUI LoginRewardLevel;

    [SerializeField]
    private GameObject PlayerCurrentLeagueTitlePanel;

    #endregion

    /// <summary>
    /// A null league leaves the row exactly as it was, including texts and visibility from any
    /// earlier data.
    /// </summary>
    public void Refresh(LeagueContainer league, int listIndex)
    {
        if (league == null)
        {
            return;
        }
        // The same medal, chosen by list position rather than league id, goes into both the main
        // and the background image.
        RefreshLeagueSprite(listIndex);
        RefreshLeagueName(league);
        RefreshLeagueBonuses(league);
        RefreshYourLeaguePanel(listIndex);
    }

    private void RefreshLeagueSprite(int listIndex)
    {
        if (LeagueSprite != null)
        {
            LeagueSprite.sprite = ResourcesManager.Instance.GetLeagueMedal(listIndex);
        }
        if (BackgroundLeagueSprite != null)
        {
            BackgroundLeagueSprite.sprite = ResourcesManager.Instance.GetLeagueMedal(listIndex);
        }
    }

    private void RefreshLeagueName(LeagueContainer league)
    {
        if (LeagueName != null)
        {
            LeagueName.text = league.Name;
        }
    }

    /// <summary>
    /// Text is written only for positive bonuses, but visibility is set every time, so a zero bonus
    /// hides the line and any stale text on a reused cell.
    /// </summary>
    private void RefreshLeagueBonuses(LeagueContainer league)
    {
        if (MoneyStorageBonus != null)
        {
            float bonus = league.LeagueBonuses.MoneyStorageBonus;
            if (bonus > 0)
            {
                string tempText = LocalizationManager.GetText("UI_LEAGUES_BONUS_MONEY_STORAGE_TEXT");
                // "P0" multiplies by 100 and drops decimals, so a stored bonus of 0.15 shows as
                // 15% inside the localized template.
                string finalText = String.Format(tempText, bonus.ToString("P0"));
                MoneyStorageBonus.text = finalText;
            }
            MoneyStorageBonus.gameObject.SetActive(bonus > 0);
        }
        if (PatientHappinessBonus != null)
        {
            float bonus = league.LeagueBonuses.PatientHappinessBonus;
            if (bonus > 0)
            {
                string tempText = LocalizationManager.GetText("UI_LEAGUES_BONUS_PATIENT_HAPPINESS_TEXT");
                string finalText = String.Format(tempText, bonus.ToString("P0"));
                PatientHappinessBonus.text = finalText;
            }
            PatientHappinessBonus.gameObject.SetActive((bonus > 0));
        }
        if (StaffEnergyBonus != null)
        {
            float bonus = league.LeagueBonuses.StaffEnergyBonus;
            if (bonus > 0)
            {
                string tempText = LocalizationManager.GetText("UI_LEAGUES_BONUS_STAFF_ENERGY_TEXT");
                string finalText = String.Format(tempText, bonus.ToString("P0"));
                StaffEnergyBonus.text = finalText;
            }
            StaffEnergyBonus.gameObject.SetActive((bonus > 0));
        }
        if (LoginRewardLevel != null)
        {
            int loginRewardBonus = league.LeagueBonuses.LoginRewardLevel;
            if (loginRewardBonus > 0)
            {
                string tempText = LocalizationManager.GetText("UI_LEAGUES_BONUS_BETTER_LOGIN_TEXT");
                // The login reward level is an integer and is inserted as is, not as a percentage.
                string finalText = String.Format(tempText, loginRewardBonus);
                LoginRewardLevel.text = finalText;
            }
            LoginRewardLevel.gameObject.SetActive((loginRewardBonus > 0));
        }
    }

    private void RefreshYourLeaguePanel(int listIndex)
    {
        if (PlayerCurrentLeagueTitlePanel != null)
        {
            // Only the row whose position equals the manager's current league index shows the
            // "your league" title.
            PlayerCurrentLeagueTitlePanel.SetActive(listIndex == LeagueManager.Instance.CurrentLeagueIndex);
        }
    }
}
