/*
 * Describes one illness: its localised texts, how its health loss is set up, the rooms a patient
 * must visit and the warehouse items that cure it. Name and Description store localisation keys
 * and pass them to LocalizationManager.GetText on every read. The constructor replaces null room
 * and cure lists with empty ones. The nested comparer treats two illnesses as equal when their
 * IllnessType matches.
 */
using System;
using System.Collections.Generic;
using AlleTro;

public class Illness
{
    private string nameKey;
    private string descriptionKey;
    
    public string Name
    {
        get { return LocalizationManager.GetText(nameKey); }
        set { nameKey = value;}
    }
    public string Description
    {
        get{ return LocalizationManager.GetText(descriptionKey);}
        set { descriptionKey = value; }
    }
    public int RequiredReputation;
    public int AverageStartingHealth;
    public float HealthLossInterval;
    public float HealthLossAmount = 1;
    public List<RoomType> RoomsToVisit;
    public IllnessClass IllnessClass = IllnessClass.Regular;
    public IllnessType IllnessType;
    public List<WarehouseItemType> EffectiveCures;

    public Illness(string name, string description, IllnessType type, int startingHealth, float healthLossTime,
        float healthLossAmount, int requiredReputation, List<RoomType> roomsToVisit = null,
        List<WarehouseItemType> effectiveCures = null, IllnessClass illnessClass = IllnessClass.Regular)
    {
        Name = name;
        Description = description;
        IllnessType = type;
        AverageStartingHealth = startingHealth;
        HealthLossInterval = healthLossTime;
        HealthLossAmount = healthLossAmount;
        RequiredReputation = requiredReputation;
        RoomsToVisit = roomsToVisit;
        if (RoomsToVisit == null)
        {
            RoomsToVisit = new List<RoomType>();
        }

        EffectiveCures = effectiveCures;
        if (EffectiveCures == null)
        {
            EffectiveCures = new List<WarehouseItemType>();
        }

        IllnessClass = illnessClass;
    }

    public virtual RoomType TreatmentRoomType
    {
        get
        {
            // RoomsToVisit is a public field and can be set to null after construction, hence the
            // recheck. With no rooms, the Pharmacy is the treatment room.
            if (RoomsToVisit == null || RoomsToVisit.IsEmpty())
            {
                return RoomType.Pharmacy;
            }
            // The last room in the list is the treatment room, so a two-room list returns its
            // second entry.
            return RoomsToVisit[RoomsToVisit.Count - 1];
        }
    }

    public virtual bool CanBeCured()
    {
        return true;
    }

    public bool IsCureEffective(WarehouseItemType itemType)
    {
        return EffectiveCures != null && EffectiveCures.Contains(itemType);
    }

    public List<RoomType> GetMissingRooms()
    {
        List<RoomType> missingRooms = new List<RoomType>();
        if (RoomsToVisit == null)
        {
            return missingRooms;
        }

        for (int i = 0; i < RoomsToVisit.Count; i++)
        {
            RoomType currRoom = RoomsToVisit[i];
            // A room counts as missing when RoomManager reports no placed rooms of that type. A
            // type listed twice in RoomsToVisit is added twice.
            int amount = RoomManager.GetPlacedRoomsCount(currRoom, false);
            if (amount <= 0)
            {
                missingRooms.Add(currRoom);
            }
        }
        return missingRooms;
    }

    /// <summary>
    /// Equality and hashing both use only IllnessType, so illnesses with different names or rooms
    /// but the same type collapse into one entry in sets and dictionaries.
    /// </summary>
    public class IllnessComparer : IEqualityComparer<Illness>
    {
        public bool Equals(Illness x, Illness y)
        {
            return x.IllnessType == y.IllnessType;
        }

        public int GetHashCode(Illness obj)
        {
            return (int)obj.IllnessType;
        }
    }
}
