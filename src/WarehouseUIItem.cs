/*
 * Base view for one warehouse item cell in a scroller: shows the name and sprite for ItemType and
 * passes button clicks to one registered callback. Awake connects the Button's onClick to OnClick,
 * AddOnClickAction stores the callback, and subclasses can override Refresh, CanClick and OnClick.
 */
using EnhancedUI.EnhancedScroller;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System;

public class WarehouseUIItem : EnhancedScrollerCellView
{
    public Image Background;
    public Image ItemImage;
    public TextMeshProUGUI NameText;

    public WarehouseItemType ItemType;

    /// <summary>
    /// Holds a single callback: AddOnClickAction replaces it, and a null action leaves the current
    /// one in place.
    /// </summary>
    private Action<WarehouseUIItem> onClickAction;

    protected virtual void Awake()
    {
        // Only objects that carry a Button get click handling.
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(OnClick);
        }
    }

    public void Init(WarehouseItemType type)
    {
        ItemType = type;
        Refresh();
    }

    public virtual void Refresh()
    {
        RefreshItemName();
        RefreshItemImage();
    }

    protected virtual void RefreshItemName()
    {
        if (NameText != null)
        {
            // NONE shows an empty name instead of looking up a definition.
            if (ItemType == WarehouseItemType.NONE)
            {
                NameText.text = string.Empty;
            }
            else
            {
                NameText.text = WarehouseItemDefinition.GetItemName(ItemType);
            }
        }
    }

    protected virtual void RefreshItemImage()
    {
        if (ItemImage == null)
            return;

        if (ItemType == WarehouseItemType.NONE)
        {
            ItemImage.gameObject.SetActive(false);
        }
        else
        {
            ItemImage.gameObject.SetActive(true);
        }

        // The sprite is fetched and assigned even for NONE, when the image object is hidden.
        Sprite itemSprite = WarehouseItemDefinition.GetItemSprite(ItemType);
        ItemImage.sprite = itemSprite;
    }

    public void AddOnClickAction(Action<WarehouseUIItem> action)
    {
        if (action == null)
            return;

        onClickAction = action;
    }

    public virtual void OnClick()
    {
        // Subclasses can block clicks by overriding CanClick; the callback runs only if one was
        // registered.
        if (!CanClick())
            return;
        
        if (onClickAction != null)
        {
            onClickAction(this);
        }
    }

    protected virtual bool CanClick()
    {
        return true;
    }
}
