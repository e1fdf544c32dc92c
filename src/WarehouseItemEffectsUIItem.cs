/*
 * One effect row with a name text and an optional value text. RefreshEffects writes both texts and
 * then activates the row. A null value deactivates the value text's parent object instead of
 * writing any text.
 */
using UnityEngine;
using TMPro;

public class WarehouseItemEffectsUIItem : MonoBehaviour 
{
    [SerializeField]
    private TextMeshProUGUI EffectName = null;
    [SerializeField]
    private TextMeshProUGUI EffectValue = null;

    //*****

    public void RefreshEffects(string name, string value)
    {
        RefreshEffectName(name);
        RefreshEffectValue(value);

        gameObject.SetActive(true);
    }

    private void RefreshEffectName(string name)
    {
        if (EffectName != null)
            EffectName.text = name;
    }

    private void RefreshEffectValue(string value)
    {
        if (EffectValue != null)
        {
            // The parent object is toggled rather than the text itself, so anything grouped with
            // the value text is hidden along with it. An empty string still counts as a value.
            EffectValue.transform.parent.gameObject.SetActive(value != null);
            if (value != null)
                EffectValue.text = value;
        }
    }
}
