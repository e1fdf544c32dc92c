/*
 * Lets the child TabButtons act as one group where a single tab is selected. Start collects the
 * tabs and gives each a click handler with its index. TabButtonClicked deselects the old tab,
 * selects the new one and can bring it to the front. OnEnable restores the default tab, and the
 * group's sprites are read by TabButtonImageSwap children.
 */
using System.Linq;
using UnityEngine;

public class TabButtonGroupController : MonoBehaviour
{
    /// <summary>
    /// Stays null until Start runs.
    /// </summary>
    private TabButton[] TabButtons;
    public Sprite TabSelectedSprite;
    public Sprite TabDeselectedSprite;

    [SerializeField]
    private int DefaultSelectedTab = 0;

    [SerializeField]
    private bool PositionSelectedTabOnTop = false;

    /// <summary>
    /// Each tab button should have the TabButton component attached.
    /// </summary>
    private void Start()
    {
        // Without includeInactive, tabs that are inactive when Start runs are left out, so they
        // never join the group.
        TabButtons = GetComponentsInChildren<TabButton>();
        for (int i = 0; i < TabButtons.Length; i++)
        {
            TabButton tabButton = TabButtons[i];
            if (tabButton == null)
            {
                continue;
            }
            // A local copy is needed so each lambda captures its own index rather than the loop
            // variable.
            int index = i;
            tabButton.AddOnClickAction(() => TabButtonClicked(index));
        }
        if (!TabButtons.IsEmpty() && DefaultSelectedTab >= 0 && DefaultSelectedTab < TabButtons.Length)
        {
            SelectDefaultButton();
        }
    }

    private void OnEnable()
    {
        // On the first activation Unity calls OnEnable before Start, so TabButtons is still null
        // and this step is skipped; the default tab is applied on later re-enables.
        if (TabButtons != null && !TabButtons.IsEmpty() && DefaultSelectedTab >= 0 && DefaultSelectedTab < TabButtons.Length)
        {
            SelectDefaultButton();
        }
    }

    public void Refresh()
    {
        if (TabButtons == null)
        {
            return;
        }

        for (int i = 0; i < TabButtons.Length; i++)
        {
            TabButtons[i].Refresh();
        }
    }

    /// <summary>
    /// Starts at -1, so no tab counts as selected until the default tab is applied or a tab is clicked.
    /// </summary>
    private int currentTabButtonIndex = -1;

    public void TabButtonClicked(int index)
    {
        if (TabButtons == null || index < 0 || index >= TabButtons.Length)
        {
            return;
        }

        // Clicking the tab that is already current changes nothing.
        if (currentTabButtonIndex == index)
        {
            return;
        }

        if (currentTabButtonIndex >= 0 && currentTabButtonIndex < TabButtons.Length)
        {
            TabButtons[currentTabButtonIndex].Deselect();
        }
        currentTabButtonIndex = index;
        if (currentTabButtonIndex >= 0 && currentTabButtonIndex < TabButtons.Length)
        {
            TabButtons[currentTabButtonIndex].Select();
        }

        ReorderButtons();
    }

    private void SelectDefaultButton()
    {
        for (int i = 0; i < TabButtons.Length; i++)
        {
            TabButtons[i].Deselect();
        }
        TabButtons[DefaultSelectedTab].Select();
        currentTabButtonIndex = DefaultSelectedTab;
    }

    private void ReorderButtons()
    {
        if (!PositionSelectedTabOnTop)
        {
            return;
        }
        // Sibling order is first reset to the array order, so a tab moved last by an earlier click
        // goes back to its place.
        for (int i = 0; i < TabButtons.Length; i++)
        {
            if (TabButtons[i] == null)
            {
                continue;
            }
            TabButtons[i].transform.SetSiblingIndex(i);
        }
        // In Unity UI the last sibling is drawn on top, so the selected tab covers its neighbours.
        TabButtons[currentTabButtonIndex].transform.SetAsLastSibling();
    }

    public void ToggleTabButton(int index, bool flag)
    {
        if (index < 0 || index >= TabButtons.Length)
        {
            return;
        }
        TabButtons[index].gameObject.SetActive(flag);
    }
}
