/*
 * Opens and closes the paint shop screen and switches its tabs. It shows either the shop or a
 * locked panel, depending on whether the shop is unlocked. A tab change stores the mode, reloads
 * the list controller with it and updates the subtitle. Closing an unlocked shop calls
 * PaintShop.SetCurrentPaints, and the main left and right buttons stay hidden while the screen is
 * open.
 */
using TMPro;
using UnityEngine;

/// <summary>
/// Controller for the paint shop, where it is possible to change the paints applied to the floor and
/// the walls.
/// The PaintShopContainer is responsible for saving and loading the current selections.
/// </summary>
public class PaintShopUIPanel : MonoBehaviour
{
    private static string[] paintShopDoozyElements = new string[]
    {
        "paint_shop_bg",
        "paint_shop_cards",
        "paint_shop_title",
    };

    private static string[] paintShopLockedDoozyElements = new string[]
    {
        "paint_shop_locked_panel",
    };

    [SerializeField]
    private TextMeshProUGUI subtitleText;

    [SerializeField]
    private TextMeshProUGUI lockedLevelText;

    [SerializeField]
    private PaintShopListController paintShopListController;

    /// <summary>
    /// Starting tab until ChangePaintShopMode runs; OpenPaintShop always resets it from tab index
    /// 0.
    /// </summary>
    private PaintShopMode currentPaintShopMode = PaintShopMode.OuterWalls;

    private void Start()
    {
        RefreshLocalizedLabels();
    }

    private void RefreshLocalizedLabels()
    {
        if (lockedLevelText != null)
        {
            string locked = LocalizationManager.GetText("GENERIC_ALERT_LOCKED_REACHLEVEL");
            // The localized text is a format string whose placeholder receives
            // GetUserDisplayLevel(4).
            string reachLevel = string.Format(locked, PlayerProfile.GetUserDisplayLevel(4));
            lockedLevelText.text = reachLevel;
        }
    }

    /// <summary>
    /// Switch shop categories from floors to outer walls to inner walls.
    /// </summary>
    /// <param name="tab"></param>
    public void ChangePaintShopMode(int tab)
    {
        // The tab index is cast straight to the enum, so it must match PaintShopMode's numeric
        // values.
        currentPaintShopMode = (PaintShopMode)tab;

        Refresh();
    }

    /// <summary>
    /// Open the paint shop on the first tab and move the camera to the paint shop preview.
    /// </summary>
    public void OpenPaintShop()
    {
        ToggleVisibility(true);

        // A locked shop shows only the locked panel, with no list reload and no camera move.
        if (!PaintShop.Instance.IsPaintShopUnlocked())
        {
            return;
        }

        ChangePaintShopMode(0);

        CameraManager.Instance.SetPreviewPaintShop();
    }

    public void Refresh()
    {
        RefreshData();
        RefreshSubtitle();
    }

    private void RefreshData()
    {
        paintShopListController.ReloadData(currentPaintShopMode);
    }

    private void RefreshSubtitle()
    {
        switch (currentPaintShopMode)
        {
            case PaintShopMode.InsideWalls:
                subtitleText.text = LocalizationManager.GetText("PAINT_SHOP_INSIDE_FLOORS_TAB");
                break;
            case PaintShopMode.OuterWalls:
                subtitleText.text = LocalizationManager.GetText("PAINT_SHOP_OUTSIDE_WALLS_TAB");
                break;
            case PaintShopMode.InnerWalls:
                subtitleText.text = LocalizationManager.GetText("PAINT_SHOP_INSIDE_WALLS_TAB");
                break;
        }
    }

    public void ToggleVisibility(bool visible)
    {
        // The unlock state at call time decides which element set is shown or hidden, so hiding a
        // locked shop hides only the locked panel.
        if (PaintShop.Instance.IsPaintShopUnlocked())
        {
            for (int i = 0; i < paintShopDoozyElements.Length; i++)
            {
                UIUtil.ShowHideUiElement(paintShopDoozyElements[i], visible, false);
            }

            if (visible == false)
            {
                // Runs only when an unlocked shop is being hidden.
                PaintShop.Instance.SetCurrentPaints();
            }
        }
        else
        {
            for (int i = 0; i < paintShopLockedDoozyElements.Length; i++)
            {
                UIUtil.ShowHideUiElement(paintShopLockedDoozyElements[i], visible, false);
            }
        }

        UIController.Instance.ToggleMainLeftRightButtons(!visible);
    }
}
