/*
 * A scroller cell for one tutorial entry. It shows the tutorial's name and icon and switches
 * between selected and deselected looks. On click it reports its tutorial type and list index to
 * the inbox UI, which opens that page and moves the highlight.
 */
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InboxTutorialTabButton : EnhancedScrollerCellView
{
	[SerializeField]
	private Image ButtonIcon = null;

	[SerializeField]
	private TextMeshProUGUI[] ButtonTexts = default;

	[SerializeField]
	private GameObject SelectedPanel = null;

	[SerializeField]
	private GameObject DeselectedPanel = null;

	private InboxTutorialTabButtonData data = null;

    private void Awake()
    {
		// Only the first Button found on this object or its children is wired to OnClick.
		Button button = GetComponentInChildren<Button>();
        if(button != null)
        {
			button.onClick.AddListener(OnClick);
        }
    }

    public void Refresh(InboxTutorialTabButtonData data)
    {
		// A null argument leaves the previously stored data and visuals unchanged.
		if(data == null)
        {
			return;
        }

		this.data = data;
		RefreshText(DetailedTutorial.GetTutorialName(this.data.TutorialType));
		RefreshIcon(DetailedTutorial.GetTutorialIcon(this.data.TutorialType));

	}

	private void RefreshText(string text)
    {
        // Every label gets the same text, and null slots in the array are skipped.
        for (int i = 0; i < ButtonTexts.Length; i++)
        {
			TextMeshProUGUI buttonText = ButtonTexts[i];
			if(buttonText != null)
            {
				buttonText.text = text;
            }
        }
    }

	private void RefreshIcon(Sprite icon)
    {
		if(ButtonIcon != null)
        {
			ButtonIcon.sprite = icon;
        }
    }

	public void ToggleSelected(bool flag)
    {
		if(SelectedPanel != null)
        {
			SelectedPanel.SetActive(flag);
        }
		if(DeselectedPanel != null)
        {
			DeselectedPanel.SetActive(!flag);
        }
    }


	public void OnClick()
    {
		// Needs Refresh to have stored data first. The index passed back lets the list highlight
		// this cell.
		UIController.Instance.InboxUIController.TutorialPanelTabClicked(data.TutorialType, data.DataIndex);
    }

}
