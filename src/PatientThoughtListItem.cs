/*
 * Scroller row for one thought type, showing its sprite, the advisor text, a fixed localized title
 * and a count of alerting thoughts. Clicking the row asks the display manager to show that type's
 * bubbles, or to cycle them if the type is already selected. The clear button removes the type's
 * thoughts, refreshes the advisor UI and hides the bubbles.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PatientThoughtListItem : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
    private ThoughtType thoughtType;
    public Image Image;

    public TextMeshProUGUI TitleText;

    public TextMeshProUGUI StatusText;

    public GameObject ThoughtCounterBubble;

    public TextMeshProUGUI ThoughtCounterText;

    private bool showingThought;

    public void Start()
    {
        Button button = GetComponent<Button>();
        if(button != null)
        {
            button.onClick.AddListener(ListItemClicked);
        }
    }

    public void Init(ThoughtType thoughtType)
    {
        this.thoughtType = thoughtType;
        // Every Init resets the info toggle, so a reused row starts in its default state.
        showingThought = true;
        RefreshShownText();
        RefreshTitleText();
        if (Image != null)
        {
            Image.sprite = PatientThoughtManager.GetSpriteForThought(this.thoughtType);
        }

        if (ThoughtCounterBubble != null)
        {
            int counter = PatientThoughtManager.Instance.GetPatientAlertThoughtsCount(this.thoughtType);
            // Exactly one alerting thought hides the counter; any other count shows it, including
            // 0. Counts above 10 show as "10+", so 10 shows "10" and 11 shows "10+".
            if (counter == 1)
            {
                ThoughtCounterBubble.gameObject.SetActive(false);
            }
            else
            {
                ThoughtCounterBubble.gameObject.SetActive(true);
                if (ThoughtCounterText != null)
                {
                    string text = counter.ToString();
                    if (counter > 10)
                    {
                        text = "10+";
                    }

                    ThoughtCounterText.text = text;
                }
            }
        }

    }

    private void RefreshShownText()
    {
        if(StatusText == null)
        {
            return;
        }

        string thoughtText = string.Empty;
        if (showingThought)
        {
            thoughtText = PatientThoughtManager.GetPatientThought(thoughtType).AdvisorString;
        }
        else
        {
            thoughtText = PatientThoughtManager.GetPatientThought(thoughtType).AdvisorString;
        }

        StatusText.text = thoughtText;
    }

    private void RefreshTitleText()
    {
        if(TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("ADVISOR_UI_ATTENTION_REQUIRED_TEXT");
        }
    }

    public void ListItemClicked()
    {
        // Goes through the display manager's selection logic, so a second click on the same row
        // moves to the next bubble.
        PatientThoughtDisplayManager.Instance.ShowThoughtBubbles(thoughtType);
    }

    public void InfoButtonClicked()
    {
        showingThought = !showingThought;
        RefreshShownText();
    }

    public void ClearButtonClicked()
    {
        // Removes the thoughts first, then refreshes the advisor UI, then returns any shown
        // bubbles to the pool and clears the selection.
        PatientThoughtManager.Instance.RemoveThoughtsOfType(thoughtType);
        UIController.Instance.AdvisorUIController.Refresh();
        PatientThoughtDisplayManager.Instance.HideThoughtBubbles();
    }
}
