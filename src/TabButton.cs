/*
 * Base for one tab in a group: subclasses define how selection looks, and the group wires clicks
 * through AddOnClickAction to the first Button found in the tab's children.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public abstract class TabButton : MonoBehaviour
{
    private Button tabButton;

    public abstract void Select();
    public abstract void Deselect();

    public virtual void Refresh() { }

    protected virtual void Awake()
    {
        tabButton = GetComponentInChildren<Button>();
    }

    public void AddOnClickAction(UnityAction action)
    {
        // Does nothing if Awake found no Button, so that tab cannot be clicked.
        if (tabButton != null)
        {
            tabButton.onClick.AddListener(action);
        }
    }
}
