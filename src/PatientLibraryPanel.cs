/*
 * Drives the patient library screen. On Init it builds one card per ordinary illness under
 * PatientCardsList, ordered by the reputation each illness needs. Showing the panel refreshes the
 * tab titles, every card, the overall cure rate and the stats list, and opens the stats tab. A
 * card click stores the illness in selectedCard and fills the detail area with the portrait, name,
 * health figures, description and required rooms; each room is grayed out while none of that type
 * is placed. Hiding the panel clears the shared card highlight.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;
using DoozyUI;
using TMPro;

public class PatientLibraryPanel : UISingleton<PatientLibraryPanel>
{
    /// <summary>
    /// Names of the Doozy UI elements that ToggleVisibility shows or hides together.
    /// </summary>
    private static readonly string[] DoozyUIElements = { "patient_library", "patient_library_mask", "patient_library_selected_card" };

    public UIElement IllnessBookPanel;
    public UIElement IllnessStatsPanel;

    public GameObject PatientCardsList;

    private List<PatientLibraryCardItem> patientCards;


    private IllnessType selectedCard;
    public UIElement SelectedCardElement;
    public Image SelectedCardImage;
    public TextMeshProUGUI SelectedCardName;
    public TextMeshProUGUI SelectedCardStartingHealth;
    public TextMeshProUGUI SelectedCardHealthLoss;
    public TextMeshProUGUI SelectedCardDescription;
    public TextMeshProUGUI RequiredText;
    public List<SimpleItemDisplayCard> CardRequiredRooms;

    public IllnessStatsListController IllnessStatsList;

    public TextMeshProUGUI TabStatsName;
    public TextMeshProUGUI TabLibraryName;

    public TextMeshProUGUI OverallCureRateText;

    protected override void Init()
    {
        CreatePatientCards();
    }

    private void CreatePatientCards()
    {
        this.patientCards = new List<PatientLibraryCardItem>();
        var illnesses = EnumUtil.GetValues<IllnessType>();
        foreach (var illnessType in illnesses)
        {
            // Special illnesses and IllnessType.None get no card.
            if (IllnessManager.IsIllnessTypeSpecial(illnessType) || illnessType == IllnessType.None)
            {
                continue;
            }

            var patientCard = CreatePatientCard(illnessType);
        }

        // Cards whose illness has no data compare as equal to everything. Because List.Sort is not
        // stable, cards with equal reputation can end up in any order.
        patientCards.Sort((c1, c2)=>
        {
            var illness1 = IllnessManager.GetIllnessByType(c1.IllnessType);
            var illness2 = IllnessManager.GetIllnessByType(c2.IllnessType);
            if (illness1 == null || illness2 == null)
            {
                return 0;
            }
            return illness1.RequiredReputation.CompareTo(illness2.RequiredReputation);
        });

        // Sorting the list does not move the objects. Setting each sibling index makes the layout
        // show the cards in the sorted order.
        for (int i = 0; i < this.patientCards.Count; i++)
        {
            this.patientCards[i].transform.SetSiblingIndex(i);
        }
    }

    private PatientLibraryCardItem CreatePatientCard(IllnessType illnessType)
    {
        var cardObj = GameObject.Instantiate(ResourcesManager.Instance.PatientLibraryListItemPrefab);
        // Passing false keeps the prefab's local position, rotation and scale, rather than its
        // world placement, under the new parent.
        cardObj.transform.SetParent(this.PatientCardsList.transform, false);

        var card = cardObj.GetComponent<PatientLibraryCardItem>();
        card.Init(illnessType);
        this.patientCards.Add(card);

        return card;
    }

    void Refresh()
    {
        RefreshLibraryHeadlineAndTabs();
        RefreshPatientCards();
        RefreshOverallCureRate();
        
        if(IllnessStatsList != null)
        {
            IllnessStatsList.Refresh();
        }
    }

    public void RefreshLibraryHeadlineAndTabs()
    {
        this.TabStatsName.text = LocalizationManager.GetText("UI_LIBRARY_TAB_STATS_NAME");
        this.TabLibraryName.text = LocalizationManager.GetText("UI_LIBRARY_TAB_LIBRARY_NAME");
    }

    public void RefreshPatientCards()
    {
        RefreshSelectedCard();
        for (int i = 0; i < this.patientCards.Count; i++)
        {
            if(this.patientCards[i] != null)
            {
                this.patientCards[i].Refresh();
            }
        }
    }

    public void RefreshSelectedCard()
    {
        // Before any card is clicked, or for an illness with no data, the detail area is left as
        // it was.
        var illness = IllnessManager.GetIllnessByType(selectedCard);
        if(illness == null)
        {
            return;
        }

        if(SelectedCardImage != null)
        {
            PatientSubClass patientSubClass = IllnessManager.GetPatientSubClassForIllness(selectedCard);
            Sprite illnessUiImage = PersonManager.GetPatientPortrait(patientSubClass, illness.IllnessType);
            SelectedCardImage.sprite = illnessUiImage;
        }

        if (SelectedCardName != null)
        {
            SelectedCardName.text = illness.Name;
        }

        RefreshSelectedCardIllnessStats(illness);
        RefreshSelectedCardRequiredRooms(illness);
    }

    private void RefreshSelectedCardIllnessStats(Illness illness)
    {
        if(illness == null)
        {
            return;
        }

        //HP
        var averageStartingHealthFormatted = string.Format("{0} %", illness.AverageStartingHealth);
        //Health loss
        var healthLossInterval = illness.HealthLossInterval;
        var healthLossAmount = illness.HealthLossAmount;
        var healthLossSpeed = IllnessManager.GetHealthLossSpeedDescription(healthLossInterval, healthLossAmount);
        //Condition description
        var description = illness.Description;

        SelectedCardStartingHealth.text = averageStartingHealthFormatted;
        SelectedCardHealthLoss.text = healthLossSpeed;
        SelectedCardDescription.text = description;
    }

    /// <summary>
    /// Required-room slots are filled in order and the leftover slots are hidden. For example, an
    /// illness needing 3 rooms with 5 slots fills slots 0 to 2 and hides 3 and 4. Rooms beyond the
    /// slot count are not shown, and with no illness every slot is hidden.
    /// </summary>
    private void RefreshSelectedCardRequiredRooms(Illness illness)
    {
        RequiredText.text = UIUtil.GetColoredText(Constants.HexColorYellow, LocalizationManager.GetText("UI_ILLNESSFOUND_REQUIRES_HEADLINE"));

        List<RoomType> requiredRooms = new List<RoomType>();
        if (illness != null)
        {
            requiredRooms = illness.RoomsToVisit;
        }

        int i = 0;

        for (; i < requiredRooms.Count && i < this.CardRequiredRooms.Count; i++)
        {
            RoomType roomType = requiredRooms[i];
            Sprite roomSprite = RoomDefinition.GetRoomIcon(roomType);
            string shortName = RoomDefinition.GetRoomShortName(roomType);
            string fullName = RoomDefinition.GetRoomName(roomType);

            this.CardRequiredRooms[i].Init(roomSprite, fullName, shortName, false, false);

            //Grayscale
            bool roomAvailable = RoomManager.GetPlacedRoomsCount(roomType, false) > 0;
            Material mat = !roomAvailable ? ResourcesManager.Instance.GrayscaleMat : null;
            this.CardRequiredRooms[i].SetMaterial(mat);
        }

        for (; i < this.CardRequiredRooms.Count; i++)
        {
            this.CardRequiredRooms[i].gameObject.SetActive(false);
        }
    }

    public void PatientCardClicked(IllnessType illnessType)
    {
        this.selectedCard = illnessType;
        RefreshSelectedCard();

        UIUtil.ShowHideUiElement(this.SelectedCardElement, true);
    }

    public void RefreshOverallCureRate()
    {
        float cureRate = PlayerStatsManager.GetOverallCureRate();
        RefreshOveralCureRateText(cureRate);
    }

    /// <summary>
    /// The rate is colored by band: below 0.3 red, below 0.5 yellow, below 0.7 white, otherwise
    /// green. For example, 0.45 is yellow, and "P0" prints it as a whole percent, 45.
    /// </summary>
    void RefreshOveralCureRateText(float cureRate)
    {
        string color = Constants.HexColorGreen;
        if (cureRate < 0.3f)
        {
            color = Constants.HexColorRed;
        }
        else if (cureRate < 0.5f)
        {
            color = Constants.HexColorYellow;
        }
        else if (cureRate < 0.7f)
        {
            color = Constants.HexColorWhite;
        }

        if (OverallCureRateText != null)
        {
            string cureRateText = UIUtil.GetColoredText(color, cureRate.ToString("P0"));
            OverallCureRateText.text = cureRateText;
        }
    }

    /// <summary>
    /// This acts only when a first card exists and Common Cold is discovered. It highlights the
    /// first card of the sorted list, refreshes all cards, and opens the Common Cold details.
    /// </summary>
    public void SelectDefaultIllness()
    {
        if (this.patientCards.Count > 0 && this.patientCards[0].IllnessType != IllnessType.None)
        {
            //Don't do anything if the first illness is not discovered
            if(IllnessManager.IsIllnessDiscovered(IllnessType.CommonCold))
            {
                PatientLibraryCardItem.SetSelectedCard(this.patientCards[0]);
                RefreshPatientCards();

                PatientCardClicked(IllnessType.CommonCold);
            }
        }
    }

    public void OnShow()
    {
        Refresh();
        // Each time the panel opens, the stats tab is shown and the book tab is hidden.
        UIUtil.ShowHideUiElement(IllnessStatsPanel, true);
        UIUtil.ShowHideUiElement(IllnessBookPanel, false);
    }

    public void OnHide()
    {
        // Clearing the static selection means no card is highlighted when the library is next
        // opened.
        PatientLibraryCardItem.SetSelectedCard(null);
    }

    public void ToggleVisibility(bool visible)
    {
        for (int i = 0; i < DoozyUIElements.Length; i++)
        {
            UIUtil.ShowHideUiElement(DoozyUIElements[i], visible);
        }

        if (visible)
        {
            OnShow();
        }
        else
        {
            OnHide();
        }
    }
}
