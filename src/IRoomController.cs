/*
 * Room view bound to a GridItem: upgrades, doors and prop model rotation.
 */
using UnityEngine;

public interface IRoomController {
	void Init(GridItem gridItem);
	void RoomUpgraded();
	void AnimateRoomDoors();
    void RotatePropModels();
    void SetRoomDoor(GameObject door);
}
