/*
 * Keeps a loading screen in step with the game's loading state. On every physics step it reads
 * GameStateManager.CurrentLoadingPhase and sets the bar fill and the localized phase text. It also
 * rewrites the tip and the player ID. The tip key is picked once in Start, so one random tip stays
 * for the whole screen.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class LoadingScreenUIController : MonoBehaviour
{
    public DoozyUI.UIElement LoadingScreen;
    public LoaderBar LoadingBar;

    public TextMeshProUGUI LoadingScreenText;
    public TextMeshProUGUI LoadingTipsText;
    public TextMeshProUGUI PlayerIdText;

    private string currentLoadingTip;

    void Start()
    {
        currentLoadingTip = GetRandomLoadingTip();
    }

    public void FixedUpdate()
    {
        RefreshUI();
    }

    public void RefreshUI()
    {
        int currentLoadingPhase = GameStateManager.CurrentLoadingPhase;
        UpdateLoadingBarProgress(currentLoadingPhase);
        UpdateLoadingPhase(currentLoadingPhase);
        UpdateLoadingTip();
        UpdatePlayerID();
    }

    /// <summary>
    /// Random.Range with int bounds excludes the maximum, giving an index from 0 to Count-1. The
    /// key list must not be empty.
    /// </summary>
    private string GetRandomLoadingTip()
    {
        List<string> possibleLoadingTips = LocalizationKeys.LoadingTipsKeys;
        int tipKey = Random.Range(0, possibleLoadingTips.Count);
        return possibleLoadingTips[tipKey];
    }

    public void UpdateLoadingBarProgress(int currentPhase)
    {
        // The casts keep this from being integer division. For example, phase 3 of 6 gives 0.5
        // rather than 0.
        float barProgress = (float)currentPhase / (float)HossimSettings.HospitalLoadingPhases;
        if (LoadingBar != null)
        {
            LoadingBar.ChangeBarFill(barProgress);
        }
    }

    private void UpdateLoadingPhase(int currentPhase)
    {
        List<string> keys = LocalizationKeys.LoadingPhasesKeys;
        // Phases past the end of the key list leave the last status text in place.
        if (currentPhase < keys.Count)
        {
            string status = LocalizationManager.GetText(keys[currentPhase]);
            LoadingScreenText.text = status;
        }
    }

    private void UpdateLoadingTip()
    {
        if (LoadingTipsText != null)
        {
            string loadingTipText = LocalizationManager.GetText(currentLoadingTip);
            LoadingTipsText.text = loadingTipText;
        }
    }

    private void UpdatePlayerID()
    {
        if (PlayerIdText != null)
        {
            string playerID = string.Empty;

            // With no current player the label is cleared to an empty string.
            if (PlayerProfile.CurrentPlayer != null)
            {
                playerID = PlayerProfile.CurrentPlayer.FriendlyId;
            }

            PlayerIdText.text = playerID;
        }
    }

    public void ToggleLoadingScreen(bool flag)
    {
        UIUtil.ShowHideUiElement(LoadingScreen, flag, false);
    }
}
