/*
 * Shows the level-up panel. Awake creates a fixed pool of item cards. Refresh fills the cards with
 * the rooms and purchasable props that unlock at the player's level, hides the rest, and shows the
 * panel. OnShow and OnHide track IsShown. When the panel hides, the level picks one follow-up: the
 * ambulance, VIP or research tutorial, the name dialog, or a rate or daily-streak dialog.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class LevelUpUIController : MonoBehaviour
{
    public GameObject UnlockedItemsList;
    private List<SimpleItemDisplayCard> itemCards;

    public TextMeshProUGUI PanelHeader;
    public TextMeshProUGUI ButtonGreat;

    public bool IsShown;

    private void Awake()
    {
        itemCards = new List<SimpleItemDisplayCard>();
        // The pool size caps how many unlocked items one level-up can show, because Refresh stops
        // filling cards at this count.
        const int CARD_COUNT = 10;
        for (int i = 0; i < CARD_COUNT; i++)
        {
            GameObject go = Instantiate(ResourcesManager.Instance.SimpleDisplayCardPrefab,
                UnlockedItemsList.transform.position, Quaternion.identity);
            // Passing false keeps the prefab's local layout instead of its world position under
            // the list.
            go.transform.SetParent(UnlockedItemsList.transform, false);
            
            SimpleItemDisplayCard card = go.GetComponent<SimpleItemDisplayCard>();
            itemCards.Add(card);
        }

        IsShown = false;
    }

    public void Refresh()
    {
        int level = PlayerProfile.CurrentPlayer.Level;

        if (PanelHeader != null)
        {
            PanelHeader.text =
                string.Format(LocalizationManager.GetText("LEVELUP_UI_CONGRATS_TEXT"),
                    PlayerProfile.GetUserDisplayLevel(level));
        }

        if (ButtonGreat != null)
        {
            ButtonGreat.text = LocalizationManager.GetText("GENERIC_GREAT_TEXT");
        }

        // Without the list there is nowhere to put the cards, so the panel is not shown either.
        if (UnlockedItemsList == null)
        {
            return;
        }

        {
            List<RoomType> rooms = RoomDefinition.GetRoomsWhichUnlockAtLevel(level);
            List<PropType> props = PropDefinition.GetPropsWhichUnlockAtLevel(level, false); // No need to include mystery boxes for the level up reward

            // One index is shared by rooms and then props, so rooms fill the pool first. With 8
            // rooms and 5 props, only 2 props get a card.
            var displayedCardCount = 0;
            if (rooms != null)
            {
                for (int i = 0; i < rooms.Count && displayedCardCount < itemCards.Count; i++)
                {
                    var newCount = RoomDefinition.AllowedRoomsForLevel(rooms[i], level);
                    // The two flags passed to Init are always opposite. The first is true only
                    // when the level allows exactly one room of this type.
                    var shouldPop = newCount == 1;
                    var card = itemCards[displayedCardCount++];
                    card.Init(RoomDefinition.GetRoomIcon(rooms[i]), RoomDefinition.GetRoomName(rooms[i]),
                        string.Empty, shouldPop, !shouldPop);
                }
            }

            if (props != null)
            {
                for (int i = 0; i < props.Count && displayedCardCount < itemCards.Count; i++)
                {
                    // Props not in PurchasableProps get no card and don't advance the index.
                    if (PropDefinition.PurchasableProps.Contains(props[i]))
                    {
                        var card = itemCards[displayedCardCount++];
                        var variation = PropDefinition.GetPropVariationWhichUnlocksAtLevel(props[i], level);
                        var icon = PropDefinition.GetPropIcon(props[i], variation);
                        card.Init(icon, PropDefinition.GetPropName(props[i], variation),
                            string.Empty, true, false);
                    }
                }
            }
            
            // Cards after the last filled one are deactivated. For example, with 3 cards filled,
            // cards 3 to 9 are hidden.
            for (; displayedCardCount < itemCards.Count; displayedCardCount++)
            {
                var card = itemCards[displayedCardCount];
                card.gameObject.SetActive(false);
            }
        }

        ToggleVisibility(true);
    }

    public void ToggleVisibility(bool flag)
    {
        for (int i = 0; i < doozyElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(doozyElements[i], flag, false);
        }

        if (flag && UISingleton<PlayerLevelDialog>.DoesInstanceExist())
        {
            UISingleton<PlayerLevelDialog>.Instance.ToggleVisibility(false);
        }
    }

    private static string[] doozyElements = new string[] { "levelup_black_mask", "levelup_title_big", "levelup_top_text", "levelup_unlocked_items", "levelup_confirm_button" };

    public void OnShow()
    {
        // Clears the delayed level-up request once the panel is actually shown.
        UIController.Instance.ShouldShowDelayedLevelUp = false;
        IsShown = true;
    }

    public void OnHide()
    {
        // Follow-up features start only after the player dismisses the panel.
        CheckUnlockedGameplay();
        IsShown = false;
    }

    /// <summary>
    /// Only one branch runs per level-up. The ambulance and helicopter levels from HossimSettings
    /// are checked before the fixed levels 3 and 12.
    /// </summary>
    private void CheckUnlockedGameplay()
    {
        int level = PlayerProfile.CurrentPlayer.Level;
        if (level == HossimSettings.AmbulanceUnlockLevel)
        {
            SpecialPatientGenerator.AmbulanceBecameUnlocked();
        }
        else if (level == HossimSettings.HelicopterUnlockLevel)
        {
            TutorialActionManager.CheckVIPTutorialStart();
        }
        else if (level == 3)
        {
            UIController.Instance.PlayerNameDialog.ZoomToDialog();
        }
        else if (level == 12)
        {
            TutorialActionManager.CheckResearchTutorialStart();
        }
        else
        {
            // From level 8 the rate dialog is tried first. The daily streak panel opens only if
            // that dialog isn't shown and a reward can be claimed.
            if (level >= 8 && RateGameUIController.Instance.TryShowDialog())
            {
                // Do nothing - showing rate game dialog
            }
            else if (DailyLoginManager.Instance.IsRewardAvailableForClaiming)
            {
                UIController.Instance.DailyStreakUIPanel.ToggleVisibility(true);
            }
        }
    }
}
