/*
 * A small card with an icon, a name and a second short text, used for unlocked rooms and props,
 * required rooms and booster effects. Two badges can be switched on: the "new" icon and the
 * "one more" icon (shown when a level allows another room of a type the player already has).
 * A null icon or text leaves what the card already shows.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SimpleItemDisplayCard : MonoBehaviour
{
    public Image ItemImage;
    public TextMeshProUGUI NameText;
    public TextMeshProUGUI ShortText;
    public GameObject NewIcon;
    public GameObject PlusIcon;

    public void Init(Sprite icon, string name, string shortText, bool showNewIcon = false, bool showPlusIcon = false)
    {
        if (icon != null && ItemImage != null)
        {
            ItemImage.sprite = icon;
        }
        if (name != null && NameText != null)
        {
            NameText.text = name;
        }
        if (shortText != null && ShortText != null)
        {
            ShortText.text = shortText;
            ShortText.gameObject.SetActive(shortText.Length > 0);
        }
        if (NewIcon != null)
        {
            NewIcon.SetActive(showNewIcon);
        }
        if (PlusIcon != null)
        {
            PlusIcon.SetActive(showPlusIcon);
        }
        gameObject.SetActive(true);
    }

    public void SetMaterial(Material material)
    {
        if (ItemImage != null)
        {
            ItemImage.material = material;
        }
    }
}
