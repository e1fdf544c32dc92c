/*
 * Keeps the hospital's staff in one lazily created instance, grouped into per-type lists, and
 * computes roster queries and gameplay formulas from HossimSettings values. Init must run before
 * adding, removing or querying, since it creates the dictionary with its Doctor, Nurse and
 * Handyman lists. ClearStaff empties those lists and destroys the staff models but keeps the keys.
 * Filtering splits each type by whether AssignedRoom is set, and room selection and handyman
 * dispatch build on those filtered copies.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class StaffManager
{
  static private StaffManager instance;
  private static string[] AttributeNames = new string[10]
  {
    "Mediocre", "Average", "Capable", "Good", "Fine", "Exceptional", "Superb", "Masterful", "Amazing", "Legendary"
  };

  /// <summary>
  /// Keyed only by the three types set in Init. Indexing with another type throws
  /// KeyNotFoundException, and before Init the dictionary is null.
  /// </summary>
  public Dictionary<PersonType, List<Staff>> StaffMembers;

  public bool Initialized = false;

  static public StaffManager Instance
  {
    get
    {
      // The instance is created on first access but not initialized; Initialized stays false until
      // Init runs.
      if (instance == null)
      {
        instance = new StaffManager();
      }
      return instance;
    }
  }

  // --------------- Manager functions
  public void AddStaffMember(Staff staff)
  {
    if (staff == null) return;

    // The Contains check keeps a staff member from being listed twice.
    if (StaffMembers[staff.PersonType].Contains(staff) == false)
    {
      StaffMembers[staff.PersonType].Add(staff);
    }
  }

  public void RemoveStaffMember(Staff staff)
  {
    if (staff == null) return;

    StaffMembers[staff.PersonType].Remove(staff);
  }

  public void ClearStaff()
  {
    if (StaffMembers == null) return;

    foreach (PersonType key in StaffMembers.Keys)
    {
      var list = StaffMembers[key];
      for (int i = 0; i < list.Count; ++i)
      {
        var staff = list[i];
        if (staff != null && staff.ModelController != null)
        { 
          staff.ModelController.Destroy();
        }
      }

      // Lists are emptied in place, so lists handed out earlier by GetStaffMembersOfType become
      // empty too.
      StaffMembers[key].Clear();
    }

    Initialized = false;
  }

  public List<Staff> GetStaffMembersOfType(PersonType personType)
  {
    if (StaffMembers.ContainsKey(personType))
    {
      // Returns the manager's own list, not a copy, so changes made by a caller change the roster.
      return StaffMembers[personType];
    }

    Debug.Log("Error: Attempted to fetch staff members of type " + personType + ", which don't exist in staff list!");
    return null;
  }

  public List<Staff> GetInactiveStaffMembersOfType(PersonType personType)
  {
    return GetActiveInactiveFilteredStaffMembers(personType, false);
  }

  public List<Staff> GetActiveStaffMembersOfType(PersonType personType)
  {
    return GetActiveInactiveFilteredStaffMembers(personType, true);
  }

  private List<Staff> GetActiveInactiveFilteredStaffMembers(PersonType personType, bool active)
  {
    List<Staff> staffList = GetStaffMembersOfType(personType);
    if (staffList == null)
    {
      return null;
    }

    // Filtering works on a copy and walks backwards so that RemoveAt does not skip the next entry;
    // null entries are always dropped.
    List<Staff> filteredList = new List<Staff>(staffList);
    for (int i = filteredList.Count - 1; i >= 0; --i)
    {
      if (filteredList[i] == null)
      {
        filteredList.RemoveAt(i);
        continue;
      }
      // Staff with AssignedRoom set are kept when active is true, and staff with no room are kept
      // when active is false.
      bool staffMemberInactive = filteredList[i].AssignedRoom != null;

      if (staffMemberInactive != active)
      {
        filteredList.RemoveAt(i);
      }
    }

    return filteredList;
  }

  public int GetUnhappyStaffCount()
  {
    int unhappyCount = 0;
    foreach (PersonType key in StaffMembers.Keys)
    {
      List<Staff> list = StaffMembers[key];
      for (int i = 0; i < list.Count; ++i)
      {
        Staff staff = list[i];
        if (staff != null)
        {
          if (staff.IsUnhappy)
          {
            ++unhappyCount;
          }
        }
      }
    }

    return unhappyCount;
  }

  public int GetFullyEquippedStaffCount()
  {
    int count = 0;
    foreach (PersonType key in StaffMembers.Keys)
    {
      List<Staff> list = StaffMembers[key];
      for (int i = 0; i < list.Count; ++i)
      {
        Staff staff = list[i];
        if (staff != null)
        {
          if (staff.IsFullyEquipped())
          {
            ++count;
          }
        }
      }
    }

    return count;
  }

  public void ScatterPatientsAroundGridItem(GridItem item)
  {
    if (item == null) return;

    foreach (PersonType key in StaffMembers.Keys)
    {
      List<Staff> list = StaffMembers[key];
      for (int i = 0; i < list.Count; ++i)
      {
        Staff staff = list[i];
        if (staff != null)
        {
          staff.ScatterFromItem(item);
        }
      }
    }
  }

  public List<Staff> GetStaffSelectionListForRoom(RoomType roomType)
  {
    // Handyman closets list handymen, doctor-nurse rooms list nurses and all other rooms list
    // doctors; this variant returns those with no AssignedRoom.
    if (roomType == RoomType.HandymanCloset) return GetInactiveStaffMembersOfType(PersonType.Handyman);
    if (RoomDefinition.GetIsRoomDoctorNurse(roomType)) return GetInactiveStaffMembersOfType(PersonType.Nurse);

    return GetInactiveStaffMembersOfType(PersonType.Doctor);
  }

  public List<Staff> GetActiveStaffSelectionListForRoom(RoomType roomType)
  {
    if (roomType == RoomType.HandymanCloset) return GetActiveStaffMembersOfType(PersonType.Handyman);
    if (RoomDefinition.GetIsRoomDoctorNurse(roomType)) return GetActiveStaffMembersOfType(PersonType.Nurse);

    return GetActiveStaffMembersOfType(PersonType.Doctor);
  }

  public int DoctorSkillCheck(int skill)
  {
    // Linear interpolate between min and max
    float minVal = HossimSettings.MinDoctorHealthGain;
    float maxVal = HossimSettings.MaxDoctorHealthGain;
    float val = maxVal - minVal;

    // Maps skill linearly from the attribute range onto the gain range and truncates toward zero.
    // For example, with attributes 0 to 10 and gains 10 to 30, skill 5 gives a fraction of 0.5 and
    // 10 + 0.5 * 20 = 20. Values outside the attribute range are not clamped, and the attribute
    // range must not be empty.
    float lerp = ((float)(skill - HossimSettings.MinStaffAttribute) / (float)(HossimSettings.MaxStaffAttribute - HossimSettings.MinStaffAttribute));
    float healthUp = minVal + (lerp * val);

    return (int)(healthUp);
  }

  public int DoctorCharismaCheck(int charisma)
  {
    // Linear interpolate between min and max
    float minVal = HossimSettings.MinDoctorCharismaHappinessGain;
    float maxVal = HossimSettings.MaxDoctorCharismaHappinessGain;
    float val = maxVal - minVal;

    float lerp = ((float)(charisma - HossimSettings.MinStaffAttribute) / (float)(HossimSettings.MaxStaffAttribute - HossimSettings.MinStaffAttribute));
    float healthUp = minVal + (lerp * val);

    return (int)(healthUp);
  }

  public static int GetInstantTreatmentCost(float remainingTime, Staff staff)
  {
    // Check for tutorial special conditions
    if (TutorialActionManager.ShouldInstantTreatmentBeFree() == true)
    {
      return 0;
    }

    // Timers at or below the free threshold cost nothing. Otherwise the per-second rate depends on
    // whether the staff member is in a rest room, and a null staff is charged at the staff-room
    // rate.
    if (remainingTime <= HossimSettings.InstantTimerCostFreeTime)
    {
      return 0;
    }

    int cost;
    if (staff != null)
    {
      if (staff.IsInRestRoom() == true)
      {
        cost = (int)(HossimSettings.InstantRestingCostPerSecondStaffRoom * remainingTime);
      }
      else
      {
        cost = (int)(HossimSettings.InstantRestingCostPerSecondRoaming * remainingTime);
      }
    }
    else
    {
      Debug.LogError("Staff is null! Staff room error?");
      cost = (int)(HossimSettings.InstantRestingCostPerSecondStaffRoom * remainingTime);
    }

    // The product is truncated, then raised to at least 1. For example, a rate of 2 over 10.4
    // seconds costs 20, and any paid timer costs at least 1.
    return Mathf.Max(cost, 1);
  }

  public void Init()
  {
    StaffMembers = new Dictionary<PersonType, List<Staff>>(3, new PersonTypeComparer());
    StaffMembers[PersonType.Doctor] = new List<Staff>(5);
    StaffMembers[PersonType.Nurse] = new List<Staff>(5);
    StaffMembers[PersonType.Handyman] = new List<Staff>(5);

    Initialized = true;
  }

  public bool SummonHandymanToFixRoom(Room room)
  {
    if (room == null) return false;

    Handyman closestHandyman = null;
    float distance = 1000000f;

    // Only the filtered copy of handymen with an AssignedRoom is searched, and the method returns
    // false when there are none.
    var handymen = GetActiveStaffMembersOfType(PersonType.Handyman);

    if (handymen == null || handymen.IsEmpty()) return false;

    for (int i = 0; i < handymen.Count; ++i)
    {
      Handyman potentialHandyman = handymen[i] as Handyman;
      if (potentialHandyman != null)
      {
        // Ignore handymen that are already fixing or seeking supplies.
        switch (potentialHandyman.CurrentHandymanState)
        {
          // Only these four states make a handyman eligible. Among eligible handymen the strictly
          // smaller distance wins, so a tie keeps the earlier one, and none farther than the
          // starting distance is ever chosen.
          case Handyman.HandymanState.Wandering:
          case Handyman.HandymanState.Resupplying:
          case Handyman.HandymanState.ReturningToCloset:
          case Handyman.HandymanState.CleaningCell:
          { 
            // Find the closest handyman that is not otherwise occupied
            float potentialDistance = potentialHandyman.CurrentCell.GridDistance(room.RoomExit);
            if (potentialDistance < distance)
            {
              distance = potentialDistance;
              closestHandyman = potentialHandyman;
            }
            break;
          }
        }
      }
    }

    if (closestHandyman != null)
    { 
      closestHandyman.GoToFixRoom(room);
      room.FixingHandyman = closestHandyman;

      return true;
    }

    return false;
  }

  public void NotifyHandyThatBinMoved(Prop bin)
  {
    // Walks the full handyman list, assigned or not, so every entry must be non-null.
    var handymen = StaffMembers[PersonType.Handyman];

    for(int i = 0; i < handymen.Count; ++i)
    {
      if (handymen[i].CurrentTargetProp != null && handymen[i].CurrentTargetProp == bin)
      {
        handymen[i].CurrentPropMoved();
      }
    }
  }

  public int GetMaxSupplies(int totalStamina)
  {
    if (totalStamina <= 0)
    {
      return HossimSettings.BaseHandymanSupplies;
    }

    int staminaPerSupplyBonus = 1;
    // Adds one supply per stamina point; for example, a base of 5 and total stamina 3 give 8,
    // while zero or negative stamina gives the base.
    return HossimSettings.BaseHandymanSupplies + (staminaPerSupplyBonus * totalStamina);
  }

  public float GetCleaningTime(int totalSkill, int cellFilth)
  {
    // No time cost for clean cells
    if (cellFilth == HossimSettings.MinCellFilth) return 0f;

    // Cleaning time scales with filth relative to the maximum; for example, half the maximum filth
    // with a 10-second maximum gives 5 seconds.
    float dirtyRatio = (float)cellFilth / (float)HossimSettings.MaxCellFilth;
    float cleanTime = dirtyRatio * HossimSettings.MaxHandymanCellCleanTime;

    // Skill cuts cleaning time by up to 50%
    if (totalSkill > 0)
    {
      float skillRatio = 1f - ((float)totalSkill / (float)HossimSettings.MaxStaffAttribute);
      // Skill at 30% of the maximum gives a factor of 0.7, turning 5 seconds into 3.5; skill at or
      // above half the maximum hits the 0.5 floor.
      skillRatio = Mathf.Clamp(skillRatio, 0.5f, 1f);
      cleanTime *= skillRatio;
    }

    return cleanTime;
  }

  public float GetFixingTime(int totalSkill, float breakDownRatio)
  {
    // Time is linear from the minimum at ratio 0 to the maximum at ratio 1. The ratio is not
    // clamped, and totalSkill is not used.
    float minTime = HossimSettings.MinHandymanFixingTime;
    float maxTime = HossimSettings.MaxHandymanFixingTime;

    // Handymen can't get faster with skill
    return (breakDownRatio * (maxTime - minTime)) + minTime;
  }

  public float GetResupplyTime()
  {
    return HossimSettings.HandymanResupplyTime;
  }

  public static string GetAttributeName(int points)
  {
    if (points <= 0)
    {
      return AttributeNames[0];
    }

    // Splits the attribute range into ten equal integer bands, so MaxStaffAttribute must be at
    // least 10 or the band size is 0 and the division throws. With a maximum of 100, 35 points
    // fall in band 3 (Good), and 100 points give 10, which is capped to Legendary.
    int indexSize = HossimSettings.MaxStaffAttribute / (AttributeNames.Length);
    int index = points / indexSize;
    index = Mathf.Min(index, AttributeNames.Length - 1);

    return AttributeNames[index];
  }
}
