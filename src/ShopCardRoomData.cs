/*
 * Serializable holder of one room type, as ShopCardRoom.Init takes.
 */
using UnityEngine;

[System.Serializable]
public class ShopCardRoomData 
{
    public RoomType RoomType;

    public ShopCardRoomData(RoomType type)
    {
        RoomType = type;
    }
}
