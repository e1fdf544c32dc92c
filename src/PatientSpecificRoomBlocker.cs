/*
 * Blocks a patient until a room of the required type takes them. CanUnblock looks for any placed
 * room of that type that is active. Unblock tries to enqueue the patient at each placed room in
 * turn and stops at the first success. Reason texts fill a localized template with the room type's
 * name; the rich form colours it yellow. A null patient counts as unblockable and gets an empty
 * reason.
 */
using System.Collections.Generic;

public class PatientSpecificRoomBlocker : PatientBlocker
{
    public RoomType requiredRoomType;
    public PatientSpecificRoomBlocker(RoomType requiredRoomType)
    {
        this.requiredRoomType = requiredRoomType;
    }

    public override bool CanUnblock(Patient patient)
    {
        if (patient == null)
        {
            return true;
        }

        List<Room> relevantRooms = RoomManager.GetPlacedRoomsOfType(requiredRoomType);

        // A null or empty room list falls through to false.
        if (relevantRooms != null)
        {
            for (int i = 0; i < relevantRooms.Count; i++)
            {
                if (relevantRooms[i].IsRoomActive)
                {
                    return true;
                }
            }
        }
        
        return false;
    }

    public override BlockerType GetBlockerType()
    {
        return BlockerType.SpecificRoom;
    }

    public override string GetReason(Patient patient)
    {
        if (patient == null)
        {
            return string.Empty;
        }

        string requiredRoom = GetPatientRequiredRoomText(patient);
        return string.Format(LocalizationManager.GetText("PATIENT_ROOM_BLOCKER_REASON_TEXT"), requiredRoom);
    }

    /// <summary>
    /// There is no early return for a null patient here; the template then holds a coloured empty
    /// name.
    /// </summary>
    public override string GetRichReason(Patient patient)
    {
        string requiredRoom = UIUtil.GetColoredText(Constants.HexColorYellow, GetPatientRequiredRoomText(patient));
        return string.Format(LocalizationManager.GetText("PATIENT_ROOM_BLOCKER_REASON_TEXT"), requiredRoom);
    }

    private string GetPatientRequiredRoomText(Patient patient)
    {
        if (patient == null)
        {
            return string.Empty;
        }

        string roomText = string.Empty;
        roomText = RoomDefinition.GetRoomName(requiredRoomType);

        return roomText;
        
    }

    public override bool Unblock(Patient patient)
    {
        if (patient == null)
        {
            return true;
        }

        // Rooms are tried in list order, whether active or not, and EnqueueAtRoom decides whether
        // each one accepts the patient.
        List<Room> relevantRooms = RoomManager.GetPlacedRoomsOfType(requiredRoomType);
        if (relevantRooms != null)
        {
            for (int i = 0; i < relevantRooms.Count; i++)
            {
                if (patient.EnqueueAtRoom(relevantRooms[i]))
                {
                    return true;
                }
            }
        }

        return false;
    }
}
