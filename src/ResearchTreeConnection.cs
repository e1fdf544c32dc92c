/*
 * Colours a research tree connector white when its recipe is researchable, and with the fixed
 * locked color otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ResearchTreeConnection : MonoBehaviour
{
    /// <summary>
    /// Parsed once from hex, as the colour for connectors whose recipe is not yet researchable.
    /// </summary>
    private static readonly Color lockedConnectionColor = UIUtil.HexToColor("588BB2FF");

    [SerializeField] private Image connectionImage;

    public void Refresh(ResearchCraftType recipeType)
    {
        bool researchable = ResearchCraftManager.Instance.IsRecipeResearchable(recipeType);
        Color iconColor = Color.white;
        if (!researchable)
        {
            iconColor = lockedConnectionColor;
        }

        if (connectionImage != null)
        {
            connectionImage.color = iconColor;
        }
    }
}
