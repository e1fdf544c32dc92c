/*
 * No-op IRoomController in which every door, upgrade and prop call does nothing.
 */
using UnityEngine;

public class RoomControllerDummy : GridItemControllerDummy, IRoomController {

    public void AnimateRoomDoors() {}

    public void RoomUpgraded() {}

    public void SetRoomDoor(GameObject door) {}

    public void RotatePropModels() {}
}
