/*
 * Base of the pins on the city map. One pin at a time is the selected one (SelectedItem); tapping
 * a pin selects it, tapping it again or acting on it clears the selection.
 */
using UnityEngine;

public class CityMapPin : MonoBehaviour
{
    public static CityMapPin SelectedItem;

    public virtual void OnPinClicked()
    {
        SelectedItem = (SelectedItem == this) ? null : this;
    }
}
