/*
 * Controls the research screen as a whole. On show, it asks the locked panel whether research is
 * still locked and either closes itself or shows the tree. It tracks visibility so that a finished
 * research opens the success panel only while the screen is open.
 */
using DoozyUI;

using UnityEngine.UI;

using UnityEngine;

public class ResearchUIController : MonoBehaviour {

    public GameObject WorldResearchButton;
    public CraftingResearchLockedPanel LockedPanel;
    public ResearchTreePanel ResearchTreePanel;
    public ResearchSuccessPanel ResearchSuccessPanel;

    private bool isVisible;

    public void Refresh() {
        bool locked = this.LockedPanel.RefreshResearchLockedPanel();
        if(locked) {
            ToggleVisibility(false);
        }
        else {
            this.ResearchTreePanel.ToggleVisibility(true);
        }
        
    }

    public void ResearchWorldButtonClicked() {
        // When the research tutorial starts instead, the screen is not opened from here.
        if(TutorialActionManager.CheckResearchTutorialStart()) {
            return; // early exit if tutorial should show
        }
        this.ToggleVisibility(true);
    }

    public void ToggleVisibility(bool flag) {
        UIUtil.ShowHideUiElement(this.GetComponent<UIElement>(), flag, false);
    }

    // Container events
    public void OnShow() {
        this.isVisible = true;
        this.Refresh();
    }

    public void OnHide() {
        this.isVisible = false;
        this.ResearchTreePanel.ToggleVisibility(false);
        this.ResearchSuccessPanel.ToggleVisibility(false);
    }

    public void ResearchFinished(ResearchCraftType researchType) {
        // isVisible changes only in OnShow and OnHide, so a finish reported while hidden shows
        // nothing and is not queued.
        if(this.isVisible && this.ResearchSuccessPanel != null) {
            this.ResearchSuccessPanel.Refresh(researchType);
        }
    }

}
