/*
 * Shows selection by swapping the first child Image's sprite for the group's selected or
 * deselected sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabButtonImageSwap : TabButton
{
    private TabButtonGroupController tabButtonGroupController;

    private Image image;

    protected override void Awake()
    {
        base.Awake();
        // The sprites are read from the nearest parent group when Select and Deselect run, not
        // copied here.
        tabButtonGroupController = GetComponentInParent<TabButtonGroupController>();
        if (tabButtonGroupController == null)
        {
            Debug.LogError(gameObject.name + " - TabButtonImageSwap should be child of TabButtonGroupController");
        }

        // GetComponentInChildren also searches this object itself, so an Image on the tab root
        // takes priority.
        image = GetComponentInChildren<Image>();
        if (image == null)
        {
            Debug.LogError(gameObject.name + " - TabButtonImageSwap should have image");
        }
    }

    public override void Deselect()
    {
        // The sprite is left unchanged if the group, the sprite or the image is missing.
        if (tabButtonGroupController != null && tabButtonGroupController.TabDeselectedSprite != null && image != null)
        {
            image.sprite = tabButtonGroupController.TabDeselectedSprite;
        }
    }

    public override void Select()
    {
        if (tabButtonGroupController != null && tabButtonGroupController.TabSelectedSprite != null && image != null)
        {
            image.sprite = tabButtonGroupController.TabSelectedSprite;
        }
    }
}
