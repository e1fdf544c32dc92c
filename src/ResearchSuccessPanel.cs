/*
 * Success panel that shows the name and result image of a newly researched recipe, then makes
 * itself visible by passing its own UIElement to UIUtil.ShowHideUiElement.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DoozyUI;

public class ResearchSuccessPanel : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI ResearchNameText;
    [SerializeField] private Image ResearchResultImage;

    public void Refresh(ResearchCraftType recipeType)
    {
        CraftingRecipe recipeDefinition = CraftingDefinition.GetCraftRecipeDefinition(recipeType);
        // An unknown recipe returns early, leaving the panel's contents and visibility unchanged.
        if (recipeDefinition == null)
        {
            return;
        }

        RefreshResearchName(recipeDefinition.Result);
        RefreshResearchResultImage(recipeDefinition.Result);

        ToggleVisibility(true);
    }

    private void RefreshResearchName(WarehouseItemType result)
    {
        string itemName = WarehouseItemDefinition.GetItemName(result);

        if (ResearchNameText != null)
        {
            ResearchNameText.text = itemName;
        }
    }

    private void RefreshResearchResultImage(WarehouseItemType result)
    {
        Sprite itemSprite = WarehouseItemDefinition.GetItemSprite(result);
        if (ResearchResultImage != null)
        {
            ResearchResultImage.sprite = itemSprite;
        }
    }

    public void ToggleVisibility(bool flag)
    {
        // Visibility goes through the DoozyUI UIElement on this same GameObject.
        UIUtil.ShowHideUiElement(this.GetComponent<UIElement>(), flag);
    }

    public void OnShow()
    {

    }

    public void OnHide()
    {
    }
}
