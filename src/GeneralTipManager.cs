/*
 * The placement tip bubble: while the player places a new room or prop that has a tip (benches,
 * decorations, bins, vending machines, toilets, cafes, janitor closets, GP rooms, receptions and
 * pharmacies), a short tip about it is shown. Tips can be switched off in the settings; the switch
 * is kept in the player prefs.
 */
using DoozyUI;
using TMPro;
using UnityEngine;

public class GeneralTipManager : MonoBehaviour
{
    public UIElement TipElement;
    public TextMeshProUGUI TitleText;
    public TextMeshProUGUI TipText;

    public static bool TipsEnabled
    {
        get { return PlayerPrefsManager.GetShowGeneralTips(); }
        set { PlayerPrefsManager.SetShowGeneralTips(value); }
    }

    public void ShowTipForItem(Room room)
    {
        if (room == null)
        {
            return;
        }
        ShowTip(GetRoomTipKey(room.RoomType));
    }

    public void ShowTipForItem(Prop prop)
    {
        if (prop == null)
        {
            return;
        }
        ShowTip(GetPropTipKey(prop));
    }

    private static string GetRoomTipKey(RoomType roomType)
    {
        switch (roomType)
        {
            case RoomType.Toilet: return "PLACEMENT_TIPS_TOILET";
            case RoomType.Cafe: return "PLACEMENT_TIPS_CAFE";
            case RoomType.HandymanCloset: return "PLACEMENT_TIPS_CLOSET";
            case RoomType.GP: return "PLACEMENT_TIPS_GP";
            case RoomType.Reception: return "PLACEMENT_TIPS_RECEPTION";
            case RoomType.Pharmacy: return "PLACEMENT_TIPS_PHARMACY";
            default: return null;
        }
    }

    private static string GetPropTipKey(Prop prop)
    {
        if (prop.IsBin)
        {
            return "PLACEMENT_TIPS_BIN";
        }
        switch (prop.PropType)
        {
            case PropType.WaitingBench: return "PLACEMENT_TIPS_BENCH";
            case PropType.Plant:
            case PropType.Statue: return "PLACEMENT_TIPS_DECOR";
            case PropType.VendingMachine: return "PLACEMENT_TIPS_VENDING";
            default: return null;
        }
    }

    private void ShowTip(string tipKey)
    {
        if (tipKey == null || !TipsEnabled || GameStateManager.IsVisitingHospital)
        {
            ToggleVisibility(false);
            return;
        }
        if (TitleText != null)
        {
            TitleText.text = LocalizationManager.GetText("GENERAL_TIP_TEXT");
        }
        if (TipText != null)
        {
            TipText.text = LocalizationManager.GetText(tipKey);
        }
        ToggleVisibility(true);
    }

    public void ToggleVisibility(bool flag)
    {
        UIUtil.ShowHideUiElement(TipElement, flag, false);
    }
}
