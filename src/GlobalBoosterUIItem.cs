/*
 * List item for a global booster in an equipment picker: it swaps between its 'selected' and
 * 'unselected' child visuals and shows the item's stock count, colored and grayed out when none is
 * left.
 */
using UnityEngine;

public class GlobalBoosterUIItem : EquipmentUIItem
{
    private GameObject selected;

    private GameObject unselected;

    [SerializeField]private GrayoutPanel ImageGrayout;

    protected override void Awake()
    {
        base.Awake();
        // Children are looked up by name only when not already assigned, so objects named
        // 'selected' and 'unselected' must sit directly under this transform.
        if (selected == null)
        {
            selected = transform.Find("selected").gameObject;
            if (selected == null)
            {
                Debug.LogError("There is no child of object " + gameObject.name + " with name 'selected'");
            }
        }
        if (unselected == null)
        {
            unselected = transform.Find("unselected").gameObject;
            if (unselected == null)
            {
                Debug.LogError("There is no child of object " + gameObject.name + " with name 'unselected'");
            }
        }
    }
    public override void RefreshSelected(bool selected)
    {
        if (this.selected != null)
        {
            this.selected.gameObject.SetActive(selected);
        }
        if (unselected != null)
        {
            unselected.gameObject.SetActive(!selected);
        }
    }

    public override void UpdateStoredText(int stocked)
    {
        if (StoredText != null)
        {
            string stockedText = stocked.ToString();
            // Stock above zero shows white text, and zero or less shows red. For example, 0
            // becomes a red "0" and the image below is also grayed.
            string textColor = ((stocked > 0) ? Constants.HexColorWhite : Constants.HexColorRed);
            StoredText.text = UIUtil.GetColoredText(textColor, stockedText);
        }
        if (ImageGrayout != null)
        {
            ImageGrayout.ToggleGray(stocked <= 0);
        }
    }

    /// <summary>
    /// Clicks are allowed even at zero stock, so an empty booster can still be picked.
    /// </summary>
    protected override bool CanClick()
    {
        return true;
    }
}
