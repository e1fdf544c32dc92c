/*
 * Item cell for a city event: shows the current event's value for its item type and, when clicked,
 * gives the item to the event instead of using the base callback.
 */
using UnityEngine;
using TMPro;

public class WarehouseUIItemEventTarget : WarehouseUIItem 
{
    [SerializeField]
    private TextMeshProUGUI ItemEventValue;

    public override void Refresh()
    {
        base.Refresh();
        RefreshItemEventValue();
    }

    private void RefreshItemEventValue()
    {
        if (ItemEventValue != null)
        {
            int itemValue = CityEventManager.CurrentEvent.GetItemValue(ItemType);
            
            // Example: a value of 5 shows "+5"; the plus sign is always added, so -2 would show
            // "+-2".
            string val = string.Format("+{0}", itemValue);
            ItemEventValue.text = val;
        }
    }

    /// <summary>
    /// Replaces the base click, so CanClick and any registered callback are not used.
    /// </summary>
    public override void OnClick()
    {
        CityEventManager.ItemGiven(ItemType);
    }
}
