/*
 * Prop view: Init binds a GridItem, InitRoomProp a Room; it covers upgrades, rotation, indexed
 * helpers, bin state and interaction direction.
 */
using UnityEngine;

public interface IPropController {
	void Init(GridItem gridItem);
    void InitRoomProp(Room room);
    void PropUpgraded();
    void SetModelRotation();
    void RotateRoomPropModel (ItemRotation rotation);
    GameObject GetPatientHelper(int index);
    GameObject GetStaffHelper(int index);
    void UpdateBinState (int binState);
    Vector3 GetInteractionDirection ();
    void UpdateModelRenderer ();
}
