/*
 * Static actions the staff screens call on a staff member: toggle rest, fire after confirming,
 * assign or swap rooms, unassign, decide whether a rest button applies, and build a stats text.
 * Unassigning is the shared step, since assign and swap both unassign first. Whenever a doctor
 * leaves a room, that room's current people interaction is cancelled.
 */
using System.Text;

public class StaffUIHelpers
{
    public static void RestButtonClicked(Staff staff)
    {
        if(staff == null)
            return;

        // Resting staff are sent back to work; otherwise rest is forced only when there is
        // something to recover.
        if(staff.IsResting)
        {
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            staff.ForceBackToWork();
        }
        else
        {
            Handyman asHandyman = staff as Handyman;
            if (asHandyman != null)
            {
                // A handyman rests only when short of supplies and not already returning to the
                // closet.
                if (asHandyman.Supplies >= asHandyman.GetMaxSupplies() ||
                    asHandyman.CurrentHandymanState == Handyman.HandymanState.ReturningToCloset)
                    return;
            }
            else
            {
                // Other staff skip resting only when energy exactly equals total stamina.
                if (staff.CurrentEnergy == staff.GetTotalStamina())
                    return;
            }
                
            AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.SimpleBlip);
            staff.ForceRest();
        }
    }

    public static void FireButtonClicked(Staff staff, System.Action onConfirm)
    {
        if(staff == null)
            return;

        // Confirming fires the staff first and then runs the caller's optional callback.
        System.Action confirm = () => {ConfirmFireStaff(staff); if(onConfirm != null){onConfirm();} };

        GenericOptionDialog.ShowDialog(LocalizationManager.GetText("STAFF_DIALOG_FIRESTAFF_TEXT"), LocalizationManager.GetText("STAFF_DIALOG_FIRESTAFF_CONFIRM"),
            confirm);

    }

    private static void ConfirmFireStaff(Staff staff)
    {
        if(staff == null)
            return;

        bool isDoctor = (staff is Doctor);
        // Room and position are read before the staff leaves, so the cancel and the smoke effect
        // use where the staff was.
        var oldRoom = staff.AssignedRoom;
        var staffPosition = staff.GetPosition();

        staff.LeaveRoomAndHospital();
        staff.LeftTheHospital();

        if(oldRoom != null && isDoctor)
        {
            oldRoom.CancelPeopleRoomInteraction();
        }

        VFXManager.Instance.CreateWorldParticles(staffPosition, WorldVFXType.DeathSmokePoof);
        AudioManager.Instance.PlaySoundFX(AudioManager.SoundFXType.FireDoctor);
    }

    public static bool AssignDoctorToRoom(Room room, Staff oldStaff, Staff newStaff)
    {
        // No change is made when the room is missing, needs no staff, or no new staff is given.
        if(room == null || !room.RequiresStaff
           || newStaff == null)
            return false;

        var originalRoom = GameController.Instance.CurrentRoom;

        // Unassign old doctor assigned to this room
        UnassignStaff(oldStaff);
        // Unassign this doctor from the room they were at before
        UnassignStaff(newStaff);
        // Assign this doctor to this room
        newStaff.AssignToRoom(room);

        // Patient thoughts are told of the replacement only for room types that need a doctor.
        if(RoomDefinition.GetDoesRoomRequireDoctor(room.RoomType))
        {
            PatientThoughtManager.Instance.RoomDoctorReplaced(room);
        }

        return true;
    }

    public static bool SwapDoctorRooms(Staff firstStaff, Staff secondStaff)
    {
        if(firstStaff == null || secondStaff == null)
            return false;

        // Both rooms are read before the unassign calls so they can be cross-assigned afterwards.
        Room firstStaffRoom = firstStaff.AssignedRoom;
        Room secondStaffRoom = secondStaff.AssignedRoom;

        // Unassign rooms
        UnassignStaff(firstStaff, false);
        // Unequip is false, so swapped staff keep their equipment.
        UnassignStaff(secondStaff, false);

        // Assign them to the swapped room
        firstStaff.AssignToRoom(secondStaffRoom);
        secondStaff.AssignToRoom(firstStaffRoom);

        return true;
    }

    public static void UnassignStaff(Staff staff, bool unequip=true)
    {
        if(staff != null)
        {
            // The room is read before RemoveFromRoom so a departing doctor's room can still be
            // cancelled.
            var room = staff.AssignedRoom;
            staff.RemoveFromRoom(unequip);
            staff.BecomeInactive();

            bool isDoctor = (staff is Doctor);
            if(room != null && isDoctor)
            {
                room.CancelPeopleRoomInteraction();
            }
        }
    }

    /// <summary>
    /// Mirrors RestButtonClicked's conditions so the button appears only when a click would act,
    /// and never for fired staff.
    /// </summary>
    public static bool CanDisplayRestButton(Staff staff)
    {
        if(staff == null)
        {
            return false;
        }

        if(staff.IsFired())
        {
            return false;
        }

        if(staff.IsResting)
        {
            return staff.CanForceBackToWork();
        }

        Handyman asHandyman = staff as Handyman;
        if (asHandyman != null)
        {
            return (asHandyman.Supplies < asHandyman.GetMaxSupplies() &&
                    !(asHandyman.CurrentHandymanState == Handyman.HandymanState.ReturningToCloset));
        }

        return (staff.CurrentEnergy < staff.GetTotalStamina());
    }

    public static string GetStaffMemberStatsString(Staff staff)
    {
        if(staff == null)
            return string.Empty;

        StringBuilder statsBuilder = new StringBuilder();

        // Each of skill, charisma and stamina gets its own line, with a positive equipment bonus
        // appended in yellow; for example, skill 5 with bonus 2 prints the skill text followed by
        // " +2", while a bonus of 0 adds nothing.
        statsBuilder.Append(string.Format(LocalizationManager.GetText("STAFF_STATS_SKILL_VALUE_TEXT"), staff.Skill));
        int skillBonus = staff.GetEquipmentSkillBonus();
        if(skillBonus > 0)
        {
            string extra = UIUtil.GetColoredText(Constants.HexColorYellow, " +", skillBonus.ToString());
            statsBuilder.Append(extra);
        }
        statsBuilder.Append("\n");

        statsBuilder.Append(string.Format(LocalizationManager.GetText("STAFF_STATS_CHARISMA_VALUE_TEXT"), staff.Charisma));
        int charismaBonus = staff.GetEquipmentCharismaBonus();
        if (charismaBonus > 0)
        {
            string extra = UIUtil.GetColoredText(Constants.HexColorYellow, " +", charismaBonus.ToString());
            statsBuilder.Append(extra);
        }
        statsBuilder.Append("\n");

        statsBuilder.Append(string.Format(LocalizationManager.GetText("STAFF_STATS_STAMINA_VALUE_TEXT"), staff.Stamina));
        int staminaBonus = staff.GetEquipmentStaminaBonus();
        if (staminaBonus > 0)
        {
            string extra = UIUtil.GetColoredText(Constants.HexColorYellow, " +", staminaBonus.ToString());
            statsBuilder.Append(extra);
        }
        statsBuilder.Append("\n");

        return statsBuilder.ToString();
    }

}
