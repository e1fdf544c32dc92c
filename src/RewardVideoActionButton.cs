/*
 * Base for buttons that request a reward video of the configured type and hand completion to the
 * subclass through OnVideoComplete. Start resolves the label and button, wires the click and
 * caches the direct children and all child Images, which the visibility logic then toggles. Each
 * FixedUpdate, when the game loop and ShouldBeUpdated allow, it sets visibility from video
 * readiness and the tutorial state. It then refreshes the next-video countdown and the
 * available-over-maximum count. Subclasses supply the label text and the completion handler, and
 * may override the update and visibility checks.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;

public abstract class RewardVideoActionButton : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI ButtonLabel;
    [SerializeField]
    protected TextMeshProUGUI ButtonTitleLabel;
    [SerializeField]
    TextMeshProUGUI NextRvTimerLabel;
    [SerializeField]
    TextMeshProUGUI RvAvailableLabel;
    [SerializeField]
    LoaderBar NextRvTimerLoaderBar;

    /// <summary>
    /// Direct children, cached in Start; ToggleVisibility shows or hides these instead of the
    /// button object itself.
    /// </summary>
    GameObject[] children;
    System.Action onRewardVideoCompleteAction;
    [SerializeField]
    RewardVideoType RewardType;
    [SerializeField]
    bool GrayoutWhenUnavailable = false;

    Image[] buttonGraphics;

    [SerializeField]
    Button Button;

    protected virtual void Start()
    {
        FindButtonLabel();
        RefreshButtonLabel();
        AddOnClickListener();

        // Wraps the abstract OnVideoComplete so a single delegate instance is passed with every
        // video request. OnClick reads the field at click time, so assigning it after the listener
        // is added still works.
        onRewardVideoCompleteAction = delegate
        {
            OnVideoComplete();
        };

        int childCount = gameObject.transform.childCount;
        children = new GameObject[childCount];
        for (int i = 0; i < childCount; i++)
        {
            children[i] = gameObject.transform.GetChild(i).gameObject;
        }

        // Every Image in this object and its children, grayed out together when
        // GrayoutWhenUnavailable is set.
        buttonGraphics = GetComponentsInChildren<Image>();
    }

    protected virtual void FindButtonLabel()
    {
        // A serialized label takes precedence; otherwise it looks for a direct child named
        // "label".
        if (ButtonLabel != null) { return; }

        Transform labelObject = gameObject.transform.Find("label");

        if (labelObject == null)
        {
            Debug.LogError("Could not find button label for reward video button named " + gameObject.name);
            return;
        }

        ButtonLabel = labelObject.GetComponent<TextMeshProUGUI>();
    }

    protected virtual void RefreshButtonLabel()
    {
        if (ButtonLabel == null) { return; }

        string text = GetButtonLabelText();
        ButtonLabel.text = text;

        RefreshButtonTitleLabel();
    }

    protected abstract string GetButtonLabelText();

    protected virtual void RefreshButtonTitleLabel() 
    {
        if (ButtonTitleLabel != null) 
        {
            string titleText = LocalizationManager.GetText("RV_WATCH_AD_TITLE_TEXT");
            string buttonTitleText = string.Format(titleText, UIUtil.GetInlineIcon(UIUtil.IconType.PlayVideo));
            ButtonTitleLabel.text = buttonTitleText;
        }
    }

    private void RefreshRVTimerDisplay()
    {
        string text = LocalizationManager.GetText("RV_NEXT_RV_TIME_TEXT");
        // The same localized countdown text feeds both the label and the loader bar below.
        string timerText = StringUtil.GetTimeString((float)TimeManager.GetSecondsUntil(MobusiImplementation.Instance.NextRvTime), false);
        text = string.Format(text, timerText);

        if (NextRvTimerLabel != null)
        {
            int maxRVsOfType = RewardVideoDefinition.GetMaxRVsOfType(RewardType);
            // The timer shows only for types with a positive cap and fewer videos available than
            // that cap, such as 2 of 4. A cap of -1 hides it.
            bool showNextRVTimer = maxRVsOfType > 0 && MobusiImplementation.Instance.GetAvailableRv(RewardType) < maxRVsOfType;
            // Compares before calling SetActive so the active state is not reset every physics
            // step.
            if (NextRvTimerLabel.IsActive() != showNextRVTimer)
            {
                NextRvTimerLabel.gameObject.SetActive(showNextRVTimer);
            }
            
            if (showNextRVTimer)
            {
                NextRvTimerLabel.text = text;
            }
        }

        if (NextRvTimerLoaderBar != null)
        {
            NextRvTimerLoaderBar.ChangeText(text);

            float maxSeconds = RewardVideoDefinition.RVIncrementInterval;
            float secondsUntil = (float)TimeManager.GetSecondsUntil(MobusiImplementation.Instance.NextRvTime);
            // Fill is the fraction of the increment interval still remaining. For example, 9000 s
            // left of 18000 gives 0.5.
            float percent = (secondsUntil / (float)maxSeconds);

            NextRvTimerLoaderBar.ChangeBarFill(percent);
        }
    }

    private void RefreshRvAvailableLabel()
    {
        if (RvAvailableLabel != null)
        {
            RvAvailableLabel.text = GetRvAvailableText();
        }
    }

    protected virtual string GetRvAvailableText()
    {
        string result = string.Empty;

        int maxRVsOfType = RewardVideoDefinition.GetMaxRVsOfType(RewardType);

        if (maxRVsOfType > 0)
        {
            // Formats as available over cap, such as "2/4". Types with a cap of zero or below get
            // an empty string.
            result = string.Format("{0}/{1}", MobusiImplementation.Instance.GetAvailableRv(RewardType), maxRVsOfType);
        }

        return result;
    }

    private void AddOnClickListener()
    {
        if (Button == null)
        {
            // A serialized Button takes precedence; otherwise it uses one on this same object.
            Button = GetComponent<Button>();
        }

        if (Button == null)
        {
            Debug.LogError("Could not find button component for reward video button named " + gameObject.name);
            return;
        }

        Button.onClick.AddListener(OnClick);
    }

    public virtual void FixedUpdate()
    {
        // Stops the visibility and timer refresh when the game loop says not to run updates, or
        // when a subclass opts out.
        if (!GameLoopController.ShouldRunUpdate()) { return; }

        if (!ShouldBeUpdated()) { return; }

        UpdateVisibility();

        RefreshRVTimerDisplay();
        RefreshRvAvailableLabel();
    }

    protected virtual bool ShouldBeUpdated()
    {
        return true;
    }

    protected virtual void UpdateVisibility()
    {
        bool showButton = ShouldShowButton();
        bool forceHide = ShouldForceHideButton();

        ToggleVisibility(showButton, forceHide);
    }

    protected virtual bool ShouldShowButton()
    {
        return MobusiImplementation.Instance.IsRewardVideoReady(RewardType);
    }

    bool ShouldForceHideButton()
    {
        // The flag is a constant true, so this reduces to whether a guided tutorial is active.
        return RewardVideoDefinition.HideRvButtonsDuringTutorial && TutorialManager.Instance.IsGuidedTutorialActive;
    }

    /// <summary>
    /// Without gray-out, children show only when the video is ready and no tutorial hides them.
    /// With gray-out and no force-hide, children always show, but the graphics switch to the
    /// grayscale material and the button is disabled when not ready. Force-hide always hides the
    /// children and skips the gray-out step.
    /// </summary>
    private void ToggleVisibility(bool flag, bool forceHide)
    {
        bool show = flag && !forceHide;
        if (GrayoutWhenUnavailable && !forceHide)
        {
            for (int i = 0; i < buttonGraphics.Length; i++)
            {
                // A null material returns each Image to its default, ungrayed look.
                buttonGraphics[i].material = flag ? null : ResourcesManager.Instance.GrayscaleMat;
            }

            if (Button != null)
            {
                Button.interactable = flag;
            }

            show = true;
        }

        for (int i = 0; i < children.Length; i++)
        {
            // Only calls SetActive when the state actually changes.
            if (children[i] != null && children[i].activeSelf != show) { children[i].SetActive(show); }
        }
    }

    private void OnClick()
    {
        MobusiImplementation.Instance.RequestRewardVideo(RewardType, onRewardVideoCompleteAction);
    }

    protected abstract void OnVideoComplete();
}
