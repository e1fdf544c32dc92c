/*
 * Shows a room type's short name on a text label, leaving the text unchanged if either is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoomTag : MonoBehaviour
{
    public Text TagText;

    public void Init(RoomType type)
    {
        string roomName = RoomDefinition.GetRoomShortName(type);
        if (roomName != null && TagText != null)
        {
            TagText.text = roomName;
        }
    }
}
