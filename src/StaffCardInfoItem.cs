/*
 * Abstract scroller cell for a staff card. Subclasses supply the name, portrait, room short name
 * and whether to show the unassigned marker, and Refresh copies these into whichever UI references
 * are set. Select and Deselect swap the card sprite and text colours, record isSelected, and then
 * call Refresh, so subclass overrides see the new state.
 */
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public abstract class StaffCardInfoItem : EnhancedScrollerCellView
{
	public Image                        Portrait;
    public Image                        Card;
    public Image                        UnassignedImage;
    public TextMeshProUGUI              Name;
    public TextMeshProUGUI              RoomShortName;
    public TextMeshProUGUI              GearBonusText;
    public StaffAttributesPanel         StaffAttributesPanel;
    public Sprite                       Selected;
    public Sprite                       Deselected;
    public Color                        NameSelectedColor;
    public Color                        NameDeselectedColor;
    public Color                        GearBonusSelectedColor;
    public Color                        GearBonusDeselectedColor;

    /// <summary>
    /// Set by Select and Deselect before Refresh runs, so subclasses can read it.
    /// </summary>
    protected bool                      isSelected;
        

    protected abstract string GetName();

    protected abstract Sprite GetPortrait();

    protected abstract string GetRoomShortName();

    protected abstract bool ShouldShowUnassignedImage();

    protected virtual void Refresh()
    {
        if (Portrait != null)
        {
            Portrait.sprite = GetPortrait();
        }

        if (Name != null)
        {
            Name.text = GetName();
        }

        if (RoomShortName != null)
        {
            RoomShortName.text = GetRoomShortName();
        }

        if( UnassignedImage != null)
        {
            // Toggles the marker's whole GameObject rather than only the image component.
            UnassignedImage.gameObject.SetActive(ShouldShowUnassignedImage());
        }
    }

    public virtual void Select()
    {
        isSelected = true;

        if (Card != null)
        {
            Card.sprite = Selected;
        }

        if (Name != null)
        {
            Name.color = NameSelectedColor;
        }

        if(StaffAttributesPanel != null)
        {
            // The attribute panel's bonus labels take the name colour, not the gear bonus colour.
            StaffAttributesPanel.SetTextColor(NameSelectedColor);
        }

        if ( GearBonusText != null)
        {
            GearBonusText.color = GearBonusSelectedColor;
        }


        // Content is redrawn after the selection state and colours change.
        Refresh();
    }

    public virtual void Deselect()
    {
        isSelected = false;

        if (Card != null)
        {
            Card.sprite = Deselected;
        }

        if (Name != null)
        {
            Name.color = NameDeselectedColor;
        }

        if (StaffAttributesPanel != null)
        {
            StaffAttributesPanel.SetTextColor(NameDeselectedColor);
        }

        if (GearBonusText != null)
        {
            GearBonusText.color = GearBonusDeselectedColor;
        }

        Refresh();
    }
}
