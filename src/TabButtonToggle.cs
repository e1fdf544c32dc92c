/*
 * Shows selection by turning on the descendant named "selected" and turning off the one named
 * "unselected", and the reverse for deselection.
 */
using UnityEngine;
using UnityEngine.UI;

public class TabButtonToggle : TabButton
{
    private GameObject selectedPanel;
    private GameObject unselectedPanel;

    protected override void Awake()
    {
        base.Awake();

        // Both panels are looked up by name at Awake, and a missing one is logged and then ignored
        // in Select and Deselect.
        if (selectedPanel == null)
        {
            Transform selectedTransform = transform.FindDeepChild("selected");
            selectedPanel = selectedTransform != null ? selectedTransform.gameObject : null;
            if (selectedPanel == null)
            {
                Debug.LogError("There is no child tab button of object " + gameObject.name + " with name 'selected'");
            }
        }
        if (unselectedPanel == null)
        {
            Transform unselectedTransform = transform.FindDeepChild("unselected");
            unselectedPanel = unselectedTransform != null ? unselectedTransform.gameObject : null;
            if (unselectedPanel == null)
            {
                Debug.LogError("There is no child tab button of object " + gameObject.name + " with name 'unselected'");
            }
        }
    }

    public override void Deselect()
    {
        if (selectedPanel != null)
        {
            // Each panel is switched on its own, so a tab with only one of the two panels still
            // toggles it.
            selectedPanel.SetActive(false);
        }
        if (unselectedPanel != null)
        {
            unselectedPanel.SetActive(true);
        }
    }

    public override void Select()
    {
        if (selectedPanel != null)
        {
            selectedPanel.SetActive(true);
        }
        if (unselectedPanel != null)
        {
            unselectedPanel.SetActive(false);
        }
    }
}
