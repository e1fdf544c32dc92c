/*
 * Records the colour of every child TextMeshProUGUI at Awake, then switches all of them between
 * one shared colour and those recorded colours.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class TextColorChangePanel : MonoBehaviour
{
    private TextMeshProUGUI[] text;

    private Color[] originalTextColors;

    [SerializeField]
    private Color ChangedTextColor;

    private void Awake()
    {
        // Only texts that exist and are active at Awake are recorded, so texts added later are not
        // recoloured.
        text = GetComponentsInChildren<TextMeshProUGUI>();
        originalTextColors = new Color[text.Length];
        for (int i = 0; i < text.Length; i++)
        {
            originalTextColors[i] = text[i].color;
        }
    }

    public void ChangeTextColors(bool original)
    {
        ToggleText(original);
    }

    private void ToggleText(bool original)
    {
        for (int i = 0; i < text.Length && i < originalTextColors.Length; i++)
        {
            // Passing true restores each text's own recorded colour, and passing false gives every
            // text the same ChangedTextColor.
            text[i].color = original ? originalTextColors[i] : ChangedTextColor;
        }
    }
}
