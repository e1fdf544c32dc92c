/*
 * One row in a rewards list showing a count, an icon and a name. Fields left unassigned are looked
 * up in Awake by child name. Refresh fills them in and reports whether the row is shown, and
 * clicking the row opens a popup with the current reward name.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class RewardsListItem : MonoBehaviour
{
    [SerializeField]
    TextMeshProUGUI ItemCount;
    [SerializeField]
    Image ItemImage;
    [SerializeField]
    TextMeshProUGUI ItemName;

    /// <summary>
    /// Read when the button is clicked, so the popup shows the name from the latest successful
    /// Refresh.
    /// </summary>
    private string rewardName;

    private void Awake()
    {
        // Each serialized reference takes precedence; otherwise a direct child named "item_count",
        // "item_name" or "icon" is used, and a missing child leaves the field null.
        if (ItemCount == null)
        {
            Transform itemCount = gameObject.transform.Find("item_count");
            if (itemCount != null)
            {
                ItemCount = itemCount.GetComponent<TextMeshProUGUI>();
            }
        }

        if (ItemName == null)
        {
            Transform itemName = gameObject.transform.Find("item_name");
            if(itemName != null)
            {
                ItemName = itemName.GetComponent<TextMeshProUGUI>();
            }
        }


        if (ItemImage == null)
        {
            Transform itemImage = gameObject.transform.Find("icon");
            if(itemImage != null)
            {
                ItemImage = itemImage.GetComponent<Image>();
            }
        }

        Button itemButton = GetComponent<Button>();
        if(itemButton != null)
        {
            itemButton.onClick.AddListener(delegate
            {
                UIPopup.Instance.ShowPopup(gameObject.GetComponent<RectTransform>(), rewardName, PopupDirection.Up, 0f);
            });
        }
    }

    public bool Refresh(int count, Sprite image, string name)
    {
        // A count of zero or below hides the row and returns false without changing the stored
        // name or text. Callers use the return value to decide whether to move on to the next row.
        if (count <= 0)
        {
            gameObject.SetActive(false);
            return false;
        }

        rewardName = name;

        RefreshItemCount(count);
        RefreshItemImage(image);
        RefreshItemName(name);

        gameObject.SetActive(true);
        return true;
    }

    void RefreshItemCount(int count) 
    {
        if (ItemCount != null)
        {
            string countStr = count.ToString();
            ItemCount.text = countStr;
        }
    }

    void RefreshItemImage(Sprite sprite) 
    {
        if (ItemImage != null)
        {
            ItemImage.sprite = sprite;
        }
    }

    void RefreshItemName(string name) 
    {
        if (ItemName != null)
        {
            ItemName.text = name;
        }
    }
}
