/*
 * Inert IPropController: each method does nothing, helper lookups return null, and
 * GetInteractionDirection returns a zero vector.
 */
using UnityEngine;
using DG.Tweening;


public class PropControllerDummy : GridItemControllerDummy, IPropController {

	public PropControllerDummy() {
	}

	public Vector3 GetInteractionDirection() {
		return Vector3.zero;
	}

	public GameObject GetPatientHelper(int index) {
		return null;
	}

	public GameObject GetStaffHelper(int index) {
		return null;
	}

	public void InitRoomProp(Room room) {
	}
	public void PropUpgraded() {
	}

	public void RotateRoomPropModel(ItemRotation rotation) {
	}

	public void SetModelRotation() {
	}

	public void UpdateBinState(int binState) {
	}

	public void UpdateModelRenderer() {
	}
}
