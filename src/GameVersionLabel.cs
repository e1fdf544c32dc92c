/*
 * Writes the game version code into this object's TextMeshPro label at start, if one exists.
 */
using UnityEngine;
using TMPro;

public class GameVersionLabel : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        var label = this.GetComponent<TMP_Text>();
        if (label != null)
        {
            label.text = AppUtil.GetGameVersionCode();
        }
    }
}
