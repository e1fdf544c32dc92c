/*
 * A card in the hiring list, bound to one candidate container. Init stores the container and
 * redraws the card. Clicking selects the card and asks the hiring UI controller to open the detail
 * panel for that container. Candidates have no room, so the room label stays empty and the
 * unassigned image stays hidden.
 */
using UnityEngine;

public class StaffHiringListItem : StaffCardInfoItem {

    StaffContainer assignedContainer;

    private void Awake() {
        this.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(this.Select);
    }

    public void Init(StaffContainer container) {
        // A null container keeps whatever was bound before.
        if (container == null) {
            return;
        }
        this.assignedContainer = container;
        this.Refresh();
    }

    protected override void Refresh() {
        if (this.assignedContainer == null) {
            return;
        }
        base.Refresh();
        this.StaffAttributesPanel.Refresh(this.assignedContainer);
    }

    public override void Select() {
        base.Select();
        UIController.Instance.StaffHiringUIController.SelectStaff(this.assignedContainer, this);
    }

    protected override string GetName() {
        return this.assignedContainer.GetName();
    }

    protected override UnityEngine.Sprite GetPortrait() {
        return PersonManager.GetStaffPortrait(this.assignedContainer.PersonType, this.assignedContainer.Gender, this.assignedContainer.GetPortraitIndex());
    }

    protected override string GetRoomShortName() {
        return string.Empty;
    }

    protected override bool ShouldShowUnassignedImage() {
        return false;
    }
}
