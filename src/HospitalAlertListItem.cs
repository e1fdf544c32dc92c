/*
 * One row of the advisor's alerts list: the alert's name and description, and a button that runs
 * the alert's action (move the camera, open a window, start a tutorial...).
 */
using EnhancedUI.EnhancedScroller;
using TMPro;

public class HospitalAlertListItem : EnhancedScrollerCellView
{
    public TextMeshProUGUI NameText;
    public TextMeshProUGUI DescriptionText;

    private HospitalAlert alert;

    public void Init(HospitalAlert alert)
    {
        this.alert = alert;
        if (alert == null)
        {
            return;
        }
        if (NameText != null)
        {
            NameText.text = alert.Name;
        }
        if (DescriptionText != null)
        {
            DescriptionText.text = alert.Description;
        }
    }

    public void OnButtonClick()
    {
        if (alert != null && alert.Action != null)
        {
            alert.Action();
        }
    }
}
