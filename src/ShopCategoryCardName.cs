/*
 * Sets CardName once at Start to the plural name of CardPropType.
 */
using UnityEngine;
using TMPro;

public class ShopCategoryCardName : MonoBehaviour 
{
    public TextMeshProUGUI CardName;
    public PropType CardPropType;

    private void Start () 
    {
        CardName.text = PropDefinition.GetPropGenericPluralName(CardPropType);
    }
}
