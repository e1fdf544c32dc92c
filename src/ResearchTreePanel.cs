/*
 * Collects the research tree items under a parent object and gives each one a shared click
 * callback that forwards the clicked research type to the info panel. It refreshes every item when
 * the panel is shown or when ResearchCraftManager reports a finished research slot. The tree
 * itself is shown or hidden by UI element name through UIUtil.
 */
using System.Collections.Generic;

using UnityEngine;

public class ResearchTreePanel : MonoBehaviour {

    static string[] ShowingUIElements = new string[] {
        "crafting_tree",
        "crafting_tree_mask",
    };

    [SerializeField]
    private GameObject researchTreeParent;

    private List<ResearchTreeListItem> researchTreeItems;

    [SerializeField]
    private ResearchItemInfoPanel ResearchInfoPanel;


    //Event function
    private void Start() {
        // GetComponentsInChildren skips inactive objects by default, so items that are inactive at
        // Start get no click callback and are never refreshed by this panel.
        ResearchTreeListItem[] treeItems = this.researchTreeParent.GetComponentsInChildren<ResearchTreeListItem>();
        this.researchTreeItems = new List<ResearchTreeListItem>(treeItems);
        System.Action<ResearchCraftType> onClickAction = (ResearchCraftType craftType) => {
            this.ResearchTreeItemClicked(craftType);
        };
        for(int i = 0; i < this.researchTreeItems.Count; i++) {
            this.researchTreeItems[i].AddOnClickAction(onClickAction);
        }
    }

    private void OnEnable() {
        // Subscribed only while enabled so a disabled panel does not redraw; OnDisable removes the
        // same method so no handler is left behind.
        ResearchCraftManager.Instance.onResearchSlotFinish += this.Refresh;
    }

    private void OnDisable() {
        ResearchCraftManager.Instance.onResearchSlotFinish -= this.Refresh;
    }

    // Functions
    public void Refresh() {
        this.RefreshResearchTree();
        this.ToggleVisibility(true);
        
    }

    private void RefreshResearchTree() {
        for(int i = 0; i < this.researchTreeItems.Count; i++) {
            this.researchTreeItems[i].Refresh();
        }
    }

    public void ResearchTreeItemClicked(ResearchCraftType craftType) {
        // Select something
        ResearchInfoPanel.Refresh(craftType);
    }

    public void ToggleVisibility(bool flag) {
        for(int i = 0; i < ResearchTreePanel.ShowingUIElements.Length; i++) {
            UIUtil.ShowHideUiElement(ResearchTreePanel.ShowingUIElements[i], flag, false);
        }
    }

    // Container events
    public void OnShow() {
        this.ResearchInfoPanel.ToggleVisibility(false);
        // We need to refresh here because we are not active in the hierarchy
        this.Refresh();
    }

    public void OnHide() {
        this.ResearchInfoPanel.ToggleVisibility(false);
        UIController.Instance.ResearchUIController.ToggleVisibility(false); // Close the parent Controller as well
    }

}
