/*
 * One prerequisite slot in the research panel: Init shows a required recipe's result image and its
 * target level. The GoButton opens that recipe in the research tree, and the slot's own Button
 * pops up the item name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResearchPrerequisiteItem : MonoBehaviour
{
    public Image Image;
    public TextMeshProUGUI Level;
    public Button GoButton;

    public void Init(ResearchCraftType researchItem, int level)
    {
        CraftingRecipe recipe = CraftingDefinition.GetCraftRecipeDefinition(researchItem);
        Sprite itemSprite = WarehouseItemDefinition.GetItemSprite(recipe.Result);

        string itemName = WarehouseItemDefinition.GetItemName(recipe.Result);

        if (Image != null)
        {
            Image.sprite = itemSprite;
        }

        if (Level != null)
        {
            Level.text = string.Format(LocalizationManager.GetText("LEVEL_TEXT"), level);
        }

        if (GoButton != null)
        {
            // Listeners are cleared before adding, because slots are reused across refreshes and
            // would otherwise stack handlers.
            GoButton.onClick.RemoveAllListeners();
            GoButton.onClick.AddListener(delegate()
            {
                UIController.Instance.ResearchUIController.ResearchTreePanel.ResearchTreeItemClicked(researchItem);
            });
        }

        // The slot's own Button is optional; when one is present, a click shows the name popup
        // above the slot.
        var button = this.GetComponent<Button>();
        if(button != null)
        {
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate ()
            {
                UIPopup.Instance.ShowPopup(this.GetComponent<RectTransform>(), itemName, PopupDirection.Up, 0.0f);
            });
        }

        gameObject.SetActive(true);
    }
}
