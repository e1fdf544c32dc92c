/*
 * Drives the tutorial overlay and decides which clicks reach the game while a guided tutorial
 * runs. The overlay covers the master text panel, the advisor portraits, an extra image, the world
 * pointer, the card buttons and the skip button. TutorialStarted hides the rest of the UI and then
 * runs FrameStarted, which redraws every element from the current TutorialMaster frame data and
 * opens a short window in which Update re-points the arrow. TutorialFinished hides the overlay and
 * puts the UiElements back in the sibling order that Awake recorded. ShouldProcessClick lets
 * through only always-clickable objects and the current target, matched by reference, name prefix
 * or child name.
 */
using DoozyUI;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TutorialUIController : MonoBehaviour
{
    public GameObject TutorialMasterTextPanel;
    public GameObject TutorialWorldPointer;
    public GameObject TutorialCard;
    public TextMeshProUGUI TutorialCardText;
    public GameObject FullScreenCardButton;
    public GameObject NextFrameCardButton;
    public GameObject AdvisorImagesParent;
    /// <summary>
    /// Holds the Image components of AdvisorImagesParent's direct children, in child order, with
    /// children that have no Image left out. UpdateAdvisorImage indexes it as advisorType - 1.
    /// </summary>
    private Image[] AdvisorImages;
    public GameObject TutorialAdvisorImage;
    public Image TutorialExtraImage;
    public GameObject SkipButton;

    public GameObject[] AlwaysClickableObjects; // Array of game objects that can be clicked at any time (e.g. store)
    [SerializeField]
    private bool keepUpdatingTutorialDisplay; // If true, tutorial UI is updated every frame

    [SerializeField]
    private GameObject[] UiElements;
    /// <summary>
    /// Runs parallel to UiElements: entry i is the sibling index that UiElements[i] had in Awake,
    /// and RestoreUiOrdering puts it back.
    /// </summary>
    private int[] UiElementOrdering;

    public void Start()
    {
        // Both stay hidden until TutorialStarted or a frame update shows them.
        TutorialAdvisorImage.gameObject.SetActive(false);
        TutorialMasterTextPanel.gameObject.SetActive(false);
    }

    //OK Option
    public void HideTutorialDialog()
    {
        // Hides nothing in this class. It only turns the main left and right buttons back on.
        UIController.Instance.ToggleMainLeftRightButtons(true);
    }

    public void HideTutorialButtonClicked()
    {
        HideTutorialDialog();
        // Re-opens the arrow-pointing window, but only if the current frame has a target.
        StartFixingArrow();
    }

    public void NewTutorialQuest(Quest currentQuest)
    {
        // Does nothing for a null quest or when HossimSettings.IsTesting is set.
        if (currentQuest == null || HossimSettings.IsTesting == true)
            return;

        var questUIController = UIController.Instance.QuestUIController;
        questUIController.ToggleVisibility(false);
        questUIController.NewTutorialQuest();
    }

    public void TutorialCompleted()
    {
        UIController.Instance.QuestUIController.ToggleVisibility(false);
        HideTutorialDialog();
    }

    #region Hossim

    void Awake()
    {
        if (UiElements == null)
            return;

        UiElementOrdering = new int[UiElements.Length];
        for (int i = 0; i < UiElements.Length; ++i)
        {
            // Records each element's place among its siblings so that RestoreUiOrdering can undo
            // reordering done during the tutorial.
            UiElementOrdering[i] = UiElements[i].transform.GetSiblingIndex();
        }

        SetUpFullScreenButton();
        LoadAdvisorImages();
    }

    private void SetUpFullScreenButton()
    {
        // Clicking the next-frame button fires the card button's onClick listeners, so both
        // buttons behave the same. The forwarding is wired only when both objects carry a Button.
        var NextFrameBtn = NextFrameCardButton.GetComponent<Button>();
        var cardBtn = TutorialCard.GetComponent<Button>();
        if (cardBtn != null && NextFrameBtn != null)
        {
            NextFrameBtn.onClick.AddListener(() =>
            {
                cardBtn.onClick.Invoke();
            });
        }
    }

    private void LoadAdvisorImages()
    {
        if (AdvisorImagesParent == null)
        {
            Debug.LogError("Cannot initialize advisor images: no parent object is assigned!");
            return;
        }

        // Fills the array compactly and trims it afterwards. For example, 4 children of which 3
        // have an Image give an array of 4 that is resized to 3, so advisor indices count only
        // children that have an Image.
        int total = AdvisorImagesParent.transform.childCount;
        AdvisorImages = new Image[total];
        int actualCount = 0;

        for (int i = 0; i < total; ++i)
        {
            var child = AdvisorImagesParent.transform.GetChild(i);
            var contactImage = child.GetComponent<Image>();
            if (contactImage != null)
            {
                AdvisorImages[actualCount++] = contactImage;
            }
        }
        System.Array.Resize(ref AdvisorImages, actualCount);
    }

    public void TutorialStarted()
    {
        // Everything else is hidden first, so the panel and skip button turned on below stay
        // visible. The manager is notified only after the first frame has been drawn.
        UIController.Instance.HideAllUIElements();
        TutorialMasterTextPanel.gameObject.SetActive(true);
        ToggleSkipButton();

        FrameStarted();

        TutorialManager.Instance.TutorialStarted();
    }

    public void TutorialFinished()
    {
        TutorialMasterTextPanel.gameObject.SetActive(false);
        SkipButton.gameObject.SetActive(false);
        // Ordering is restored before the final refresh, so the refresh sees the original
        // hierarchy.
        RestoreUiOrdering();
        UpdateTutorialUIElements();

        TutorialManager.Instance.TutorialFinished();
    }

    public void FrameStarted()
    {
        UpdateTutorialUIElements();
        StartFixingArrow();

        TutorialManager.Instance.TutorialFrameStarted();
    }

    public void UpdateTutorialPointerArrow()
    {
        HardCodeLab.TutorialMaster.tutorial.tmObject.ConfigurePointerArrow();
    }

    private void UpdateTutorialUIElements()
    {
        //Word pointer arrow updates needs to happen first because we may read the arrow's transform mid-update
        UpdateWorldPointerArrow();


        // Position, advisor, extra image and arrow delay all come from TutorialMaster's current
        // frame data.
        var frameData = HardCodeLab.TutorialMaster.tutorial.tmObject.frame_data;
        Vector2 position = frameData.tutorialFramePosition;

        string text = TutorialManager.Instance.GetCurrentTutorialText();
        text = FormatTutorialText(text);

        int advisorType = frameData.advisorType;
        Vector2 advisorOffset = frameData.advisorOffset;

        ShowAdvisorTextFrame(text, position, advisorType, advisorOffset);

        var extraImg = frameData.extraImage;
        UpdateExtraImage(extraImg);

        var curTarget = TutorialManager.Instance.GetCurrentTutorialTarget();
        // The card buttons appear only when the current target is the card itself or the
        // next-frame button.
        var isCardTarget = (curTarget == TutorialCard || curTarget == NextFrameCardButton);
        ToggleCardButtons(isCardTarget);

        var DelayArrow = frameData.delaySmallGreenArrow;
        if (DelayArrow)
        {
            // Each call starts its own coroutine, and earlier ones are not stopped.
            StartCoroutine(DelayShowArrow());
        }
    }

    private void ToggleSkipButton()
    {
        bool showSkip = TutorialManager.Instance.CanSkipTutorial();
        SkipButton.SetActive(showSkip);
    }

    private void ToggleCardButtons(bool flag)
    {
        FullScreenCardButton.SetActive(flag);
        NextFrameCardButton.gameObject.SetActive(flag);
    }

    public IEnumerator DelayShowArrow()
    {
        // Hides the next-frame button through its DoozyUI UIElement for one second and then shows
        // it again.
        UIUtil.ShowHideUiElement(NextFrameCardButton.GetComponent<DoozyUI.UIElement>(), false, false);
        yield return new WaitForSeconds(1f);
        UIUtil.ShowHideUiElement(NextFrameCardButton.GetComponent<DoozyUI.UIElement>(), true, false);

    }

    private void UpdateWorldPointerArrow()
    {
        Vector3 position = TutorialManager.Instance.GetWorldPointerPosition();
        // A zero vector means "no pointer". For example, (0,0,0) deactivates the pointer, though
        // its position is still assigned.
        bool isActive = (position != default(Vector3));
        TutorialWorldPointer.gameObject.SetActive(isActive);
        TutorialWorldPointer.transform.position = position;
    }

    public void ShowAdvisorTextFrame(string text, Vector2 rectPos, int advisorType, Vector2 advisorOffset)
    {
        UpdateTextFrame(rectPos, text);
        UpdateAdvisorImage(advisorType, advisorOffset);
    }

    private void UpdateTextFrame(Vector2 rectPos, string text)
    {
        // Null or empty text hides the whole panel and leaves the previous text and position
        // untouched.
        if (text == null || text.Length == 0)
        {
            TutorialMasterTextPanel.gameObject.SetActive(false);
            return;
        }

        TutorialMasterTextPanel.gameObject.SetActive(true);
        TutorialCardText.text = text;
        TutorialCardText.gameObject.SetActive(true);

        TutorialMasterTextPanel.GetComponent<RectTransform>().anchoredPosition = rectPos;
    }

    private string FormatTutorialText(string text)
    {
        if (text == null)
        {
            return text;
        }

        // Placeholders {0}, {1} and {2} become the happy face, red cross and heart inline icons.
        // Any other brace in the text must be written as {{ or }}, otherwise string.Format throws
        // a FormatException.
        text = string.Format(text, UIUtil.GetInlineIcon(UIUtil.IconType.HappyFace), UIUtil.GetInlineIcon(UIUtil.IconType.RedCross), UIUtil.GetInlineIcon(UIUtil.IconType.Heart));
        return text;
    }

    private void UpdateAdvisorImage(int advisorType, Vector2 advisorOffset)
    {
        // Type 0 means no advisor. Other values are 1-based, so type 2 activates AdvisorImages[1]
        // and deactivates the rest. A value past the array end leaves every portrait off while the
        // container is shown.
        if (advisorType == 0)
        {
            TutorialAdvisorImage.gameObject.SetActive(false);
            return;
        }

        int imageIndex = (advisorType - 1);

        for (int i = 0; i < AdvisorImages.Length; ++i)
        {
            AdvisorImages[i].gameObject.SetActive(i == imageIndex);
        }

        TutorialAdvisorImage.gameObject.SetActive(true);
        var rectTrans = TutorialAdvisorImage.GetComponent<RectTransform>();
        // The offset moves the whole advisor container, not the single portrait.
        rectTrans.anchoredPosition = advisorOffset;
    }

    private void UpdateExtraImage(Sprite extraImage)
    {
        if (TutorialExtraImage != null)
        {
            // A null sprite hides the extra image. The whole step is skipped when no extra image
            // is assigned.
            TutorialExtraImage.sprite = extraImage;
            TutorialExtraImage.gameObject.SetActive(extraImage != null);
        }
    }

    /// <summary>
    /// Seconds left in the arrow-pointing window.
    /// </summary>
    float timer;
    bool fixArrowPos;
    /// <summary>
    /// Length of the arrow-pointing window that StartFixingArrow opens.
    /// </summary>
    float arrowFixTimer = 0.5f;
    void Update()
    {
        if (fixArrowPos)
        {
            // The arrow is re-pointed every frame until the timer runs out. The frame that reaches
            // zero only closes the window and does not re-point the arrow.
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                fixArrowPos = false;
            }
            else
                FixArrow();
        }

        // If requested, keep updating the display constantly
        if (keepUpdatingTutorialDisplay)
        {
            // This continuous refresh redraws only the text frame and the arrow. Advisor, extra
            // image, pointer and card buttons are not touched.
            var frameData = HardCodeLab.TutorialMaster.tutorial.tmObject.frame_data;
            Vector2 position = frameData.tutorialFramePosition;

            string text = TutorialManager.Instance.GetCurrentTutorialText();
            text = FormatTutorialText(text);
            UpdateTextFrame(position, text);
            FixArrow();
        }


    }

    private void StartFixingArrow()
    {
        var target = TutorialManager.Instance.GetCurrentTutorialTarget();
        if (target == null)
        {
            return;
        }

        // A repeated call resets the window to its full length rather than extending it.
        timer = arrowFixTimer;
        fixArrowPos = true;
    }
    private void FixArrow()
    {
        HardCodeLab.TutorialMaster.tutorial.tmObject.PointArrowAtTarget();
    }

    private void RestoreUiOrdering()
    {
        if (UiElements == null)
            return;

        for (int i = 0; i < UiElements.Length; ++i)
        {
            // Relies on UiElementOrdering having the same length and indices as recorded in Awake.
            UiElements[i].transform.SetSiblingIndex(UiElementOrdering[i]);
        }
    }

    //Returns true if and only if this object click event should be triggered (and forwarded to the game object)
    public bool ShouldProcessClick(GameObject go)
    {
        //Never process null objects
        if (go == null)
            return false;

        //In the free sandox, all clicked go are processed
        if (TutorialManager.Instance.IsGuidedTutorialActive == false)
            return true;

        //Some game objects are always clickable in tutorial mode, e.g. store
        for (int i = 0; i < AlwaysClickableObjects.Length; ++i)
        {
            // Matching is by object identity, not by name.
            if (AlwaysClickableObjects[i] != null && AlwaysClickableObjects[i].Equals(go))
                return true;
        }

        //In guided tutorial mode, only the game object target of the current tutorial frame (and its children) are processed

        var currentTutorialTarget = TutorialManager.Instance.GetCurrentTutorialTarget();
        // A frame without a target leaves every click allowed.
        if (currentTutorialTarget == null)
            return true;

        if (go.Equals(currentTutorialTarget))
            return true;

        // A name prefix match counts as a list item. For example, with target "Items", a clicked
        // "Items_3" passes and is reported as a tapped list item.
        if (go.name.StartsWith(currentTutorialTarget.transform.name))
        {
            TutorialActionManager.ListItemTapped();
            return true;
        }

        if (TutorialManager.Instance.ShouldDetectChildClicks())
        {
            //The clicked object may not be one of the child objects of the current target
            //This check will try to find the Game object that was clicked (Image, Text, etc.) among 
            //the children of the current target
            var child = currentTutorialTarget.transform.FindDeepChild(go.name);
            // The match is by name only, so any object whose name equals a descendant's name is
            // accepted.
            var processClick = (child != null);
            if (processClick)
            {
                TutorialActionManager.TutorialTargetChildTapped();
            }

            return processClick;
        }

        return false;
    }

    public bool CanSelectItem(IInfoObject infoItem)
    {
        // Item selection rules live entirely in TutorialActionManager.
        return TutorialActionManager.CanSelectItem(infoItem);
    }

    public void TutorialFrameDataEdited()
    {
        // Edits are applied only while a guided tutorial is running.
        if (TutorialManager.Instance.IsGuidedTutorialActive)
        {
            Debug.Log("Updated tutorial UI elements!");
            UpdateTutorialUIElements();
        }
    }
    public void SkipFirstTutorialClicked()
    {
        // cannot skip? exit
        if (!TutorialManager.Instance.CanSkipTutorial())
            return;

        // show a dialog asking for confirmation...
        System.Action OnYes = () =>
        {
            // Only confirming skips. The decline callback is null, so cancelling does nothing.
            TutorialManager.Instance.SkipFirstTutorial();
        };

        GenericOptionDialog.ShowDialog(
            LocalizationManager.GetText("SKIP_TUTORIAL_TITLE"),
            LocalizationManager.GetText("SKIP_TUTORIAL_TEXT"),
            OnYes,
            null,
            true,
            string.Empty, string.Empty, false, false
        );
    }
    #endregion
}
