/*
 * Serializes a staff member to and from JSON and gives new hiring candidates random stats. Stats
 * exist in two forms: the nullable legacy fields and the fixed-layout Stats and Status arrays.
 * UpdateLoadedContainer makes the two agree after loading, PrepareContainerForSave nulls the
 * legacy fields so only the arrays are written, and InitPerson copies the legacy fields onto a
 * live Staff. Stamina is stored without the base stamina bonus, and the Stamina getter adds the
 * bonus back. For candidates, AssignRandomStaffStats draws a level-based point budget and spreads
 * it over three stats with DistributePointsRandomly, and GetStaffCost prices the result.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public abstract class StaffContainer : PersonContainer {

    /// <summary>
    /// Legacy per-stat fields. Null values are left out of the JSON, so after
    /// PrepareContainerForSave they are not written at all.
    /// </summary>
    [JsonProperty("skill", NullValueHandling = NullValueHandling.Ignore)]
    private int? skill;

    [JsonProperty("charisma", NullValueHandling = NullValueHandling.Ignore)]
    private int? charisma;

    [JsonProperty("stamina", NullValueHandling = NullValueHandling.Ignore)]
    private int? stamina;

    [JsonProperty("model_variation", NullValueHandling = NullValueHandling.Ignore)]
    private int? modelVariation;

    [JsonProperty("is_active", NullValueHandling = NullValueHandling.Ignore)]
    public bool? IsActive;

    [JsonProperty("energy", NullValueHandling = NullValueHandling.Ignore)]
    private int? currentEnergy;

    // attributes and status can override old API fields - NEW API EXPOSES STATS AND STATUS AS ARRAYS WITH CONSTANT STRUCTURE
    [JsonProperty("stats")]
    public int[] Stats;
    /// <summary>
    /// Stats holds skill, charisma and stamina (without the base bonus) at indices 0, 1 and 2.
    /// Status holds the model variation, a 0 or 1 flag and the energy.
    /// </summary>
    [JsonProperty("status")]
    public int[] Status;

    public abstract PersonType PersonType { get; }

    /// <summary>
    /// Deserialization defaults: maximum happiness, no room, no rest timer, and a random model
    /// variation from 0 to 3, since the int Range upper bound is exclusive.
    /// </summary>
    [JsonConstructor]
    public StaffContainer() : base() {
        Happiness = (int)HossimSettings.MaxStaffHappiness;
        modelVariation = UnityEngine.Random.Range(0, 4);
        Equipment = null;
        AssignedRoomId = null;
        RestEndTime = 0;
    }

    /// <summary>
    /// A null staff leaves every field at what the base constructor set. Only the arrays are filled
    /// here, not the legacy fields.
    /// </summary>
    public StaffContainer(Staff staff) : base(staff) {
        if (staff == null) {
            return;
        }
        // convert single attribute values to array
        Stats = new int[3];
        Stats[0] = staff.Skill;
        Stats[1] = staff.Charisma;
        // subtract the base bonus to avoid misinforming the server/client
        Stats[2] = staff.Stamina - HossimSettings.BaseStaminaBonus;
        
        Status = new int[3];
        Status[0] = staff.ModelVariation;
        // Status[1] records whether a room is assigned, as 1 or 0.
        Status[1] = Convert.ToInt32(staff.AssignedRoom != null);
        Status[2] = (int)staff.CurrentEnergy;

        if (staff.AssignedRoom != null) {
            AssignedRoomId = staff.AssignedRoom.ItemId;
        }
        // A missing rest timer is stored as 0, which the rest_end_time attribute leaves out of the
        // JSON.
        if (staff.RestTimer != null) {
            RestEndTime = TimeManager.DateTimeToUnixTimeStamp(staff.RestTimer.EndTime);
        } else {
            RestEndTime = 0;
        }
        if (staff.EquipmentSlots != null) {
            Equipment = new List<EquipmentContainer>();
            for (int i = 0; i < staff.EquipmentSlots.Count; i++) {
                if (staff.EquipmentSlots[i].HasEquipment()) {
                    Equipment.Add(new EquipmentContainer(staff.EquipmentSlots[i].GetCurrentEquipment()));
                }
            }
        }
        // An empty list becomes null, so the equipment key is omitted from the JSON.
        if (Equipment != null && Equipment.Count == 0)
            Equipment = null;
    }

    /// <summary>
    /// Adds the base bonus to the stored raw value. For example, a stored 4 with a bonus of 2 reads
    /// as 6.
    /// </summary>
    [JsonIgnore]
    public int Stamina { get { return stamina.GetValueOrDefault() + HossimSettings.BaseStaminaBonus; } }
    [JsonIgnore]
    public int Skill { get { return skill.GetValueOrDefault(); } protected set { skill = value; } }
    [JsonIgnore]
    public int Charisma { get { return charisma.GetValueOrDefault(); } protected set { charisma = value; } }
    [JsonIgnore]
    public int ModelVariation { get { return modelVariation.GetValueOrDefault(); } protected set { modelVariation = value; } }
    [JsonIgnore]
    public int CurrentEnergy { get { return currentEnergy.GetValueOrDefault(); } protected set { currentEnergy = value; } }
    [JsonProperty("equipment", NullValueHandling = NullValueHandling.Ignore)]
    public List<EquipmentContainer> Equipment;
    [JsonProperty("assigned_room_id", NullValueHandling = NullValueHandling.Ignore)]
    public long? AssignedRoomId;

    [JsonProperty("rest_end_time", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long RestEndTime;

    protected abstract void InitStaffEquipment(Staff staff);

    /// <summary>
    /// Persons that are not Staff get only the base initialization. Values come from the legacy
    /// fields (0 when unset), which UpdateLoadedContainer fills from the arrays. Stamina is passed
    /// raw, without the base bonus.
    /// </summary>
    public override void InitPerson(Person person) {
        base.InitPerson(person);
        if (person == null) {
            return;
        }
        var s = person as Staff;
        if (s == null) {
            return;
        }
        this.InitStaffEquipment(s);
        s.Charisma = charisma.GetValueOrDefault();
        s.Skill = skill.GetValueOrDefault();
        s.Stamina = stamina.GetValueOrDefault();
        s.ModelVariation = modelVariation.GetValueOrDefault();
        s.CurrentEnergy = currentEnergy.GetValueOrDefault();
        // Re-applies the model material once ModelVariation has been set, when a model controller
        // exists.
        if (s.ModelController != null) {
            s.ModelController.ReplaceModelMaterial();
        }
    }

    public virtual int GetPortraitIndex() {
        return 0;
    }

    /// <summary>
    /// Each stat starts at a level-based floor, the spare budget is shared out randomly, and
    /// charisma is then reduced by level before every stat is clamped into the attribute range.
    /// </summary>
    public static void AssignRandomStaffStats(StaffContainer container, int staffMemberLevel) {
        if (container == null) {
            return;
        }
        // These two calls each draw their own random level variation, so the floor and the total
        // budget are sampled independently.
        int minStat = GetMinStaffAttribute(staffMemberLevel);
        int staminaStat = minStat;
        int skillStat = minStat;
        int charismaStat = minStat;
        int totalPoints = GetStaffDistributionPoints(staffMemberLevel);
        // Points left after every stat gets the floor. For example, a budget of 30 with a floor of
        // 7 leaves 9 to spread.
        int distributePoints = totalPoints - staminaStat - skillStat - charismaStat;
        //calculate random distribution of the remaining points
        if (distributePoints > 0) {
            const int statsCount = 3;
            // Caps each stat's extra share so that floor plus share stays within the attribute
            // maximum.
            int maxStat = HossimSettings.MaxStaffAttribute - minStat;
            int[] distrPoints = DistributePointsRandomly(distributePoints, statsCount, maxStat);
            if (distrPoints == null || distrPoints.Length < statsCount) {
                Debug.LogError("Error distributing " + distributePoints + " points for new staff member!");
            } else {
                staminaStat += distrPoints[0];
                skillStat += distrPoints[1];

                // Charisma receives only half its share, rounded down by integer division, so 5
                // becomes 2.
                charismaStat += (distrPoints[2] / 2);
            }
        }
        //Special Stat adjustment logic
        charismaStat--;
        // Together with the unconditional decrement above, charisma loses 1 point plus 1 more past
        // each of levels 5, 10 and 17. A level 12 member loses 3.
        if (staffMemberLevel > 5) {
            charismaStat--;
        }
        if (staffMemberLevel > 10) {
            charismaStat--;
        }
        if (staffMemberLevel > 17) {
            charismaStat--;
        }
        // Written straight to the raw field. Its upper clamp leaves room for the bonus that the
        // Stamina getter adds.
        container.stamina = Mathf.Clamp(staminaStat, HossimSettings.MinStaffAttribute, HossimSettings.MaxStaffAttribute - HossimSettings.BaseStaminaBonus);
        container.Skill = Mathf.Clamp(skillStat, HossimSettings.MinStaffAttribute, HossimSettings.MaxStaffAttribute);
        container.Charisma = Mathf.Clamp(charismaStat, HossimSettings.MinStaffAttribute, HossimSettings.MaxStaffAttribute);
    }

    /// <summary>
    /// Splits points into statsCount random shares and returns null for negative input. For
    /// example, 10 points, 3 stats and maxStat 8 give a floor of 1. The first draw falls in 1..7
    /// (say 5), the second in 1..4 (say 3), and the last takes the remaining 2.
    /// </summary>
    public static int[] DistributePointsRandomly(int points, int statsCount, int maxStat) {
        if (points < 0 || statsCount < 0) {
            return null;
        }
        int[] stats = new int[statsCount];
        int remainingPoints = points;
        int minimumValue;
        // When one stat could take every point, each draw starts at 1. Otherwise the floor is the
        // excess over maxStat divided across the non-final stats, e.g. (10 - 8) / 2 = 1.
        if (maxStat > points) {
            minimumValue = 1;
        } else {
            minimumValue = (points - maxStat) / (statsCount - 1);
        }
        for (int i = 0; i < statsCount; i++) {
            stats[i] = 0;
            // Once the points run out, the remaining stats stay 0.
            if (remainingPoints > 0) {
                int tempRandomValue;
                // The last stat takes whatever remains, so the shares add up to points, and that
                // share is not limited by maxStat.
                if (i == statsCount - 1) {
                    tempRandomValue = remainingPoints;
                } else {
                    // Unity's int Range excludes its upper bound, so each draw is below both the
                    // remaining points and maxStat.
                    tempRandomValue = UnityEngine.Random.Range(minimumValue, Mathf.Min(remainingPoints, maxStat));
                }
                stats[i] = tempRandomValue;
                remainingPoints -= tempRandomValue;
            }
        }
        return stats;
    }

    /// <summary>
    /// A quarter of a freshly drawn budget, never below the minimum attribute. For example, 30
    /// points gives 7.
    /// </summary>
    public static int GetMinStaffAttribute(int playerLevel) {
        int staffAttributePoints = GetStaffDistributionPoints(playerLevel);
        if (staffAttributePoints < 0) {
            return HossimSettings.MinStaffAttribute;
        }
        return Mathf.Max(HossimSettings.MinStaffAttribute, staffAttributePoints / 4);
    }

    public static int GetStaffDistributionPoints(int staffMemberLevel) {
        if (staffMemberLevel < 0) {
            return HossimSettings.MinStaffDistributionPoints;
        }
        // Points grow linearly across the level table. Each level adds (max - min) / (table length
        // - 1) points.
        int playerLevelRangeLength = HossimSettings.PlayerLevels.Length - 1;
        float pointRatio = HossimSettings.MaxStaffDistributionPoints - HossimSettings.MinStaffDistributionPoints;
        float distributionPointsRatio = pointRatio / (float)playerLevelRangeLength;
        // Add some variation in the staff member's distribution points based on the passed staff member level.
        // This way it's possible that a staff member can have more distribution points, and therefore better stats, than the player itself
        int levelVariation = UnityEngine.Random.Range(Mathf.Max(1, staffMemberLevel - 5), staffMemberLevel + 3);
        // special casing the -1 value, uses the default point amount for this player level
        if (levelVariation == staffMemberLevel + 2) {
            // Range excludes staffMemberLevel + 3, so draws run from max(1, level - 5) to level +
            // 2. The top value folds into level + 1, which makes level + 1 twice as likely. For
            // example, level 10 yields 5 to 11, and level 0 always yields 1.
            levelVariation = levelVariation - 1;
        }

        // Rounded up. For example, a minimum of 20, a step of 1.5 and a variation of 11 give
        // ceil(36.5) = 37.
        return Mathf.CeilToInt(HossimSettings.MinStaffDistributionPoints + (distributionPointsRatio * levelVariation));
    }

    public virtual string GetName() {
        return this.Name;
    }

    /// <summary>
    /// Uses raw stamina, without the base bonus, plus skill and charisma. The random offset is
    /// seeded from the stats, so the same candidate gets the same price on every call.
    /// </summary>
    public virtual int GetStaffCost() {
        int totalStats = stamina.GetValueOrDefault() + Skill + Charisma;
        float statsCost = HossimSettings.StaffCostPerAttributePoint;
        float cost = statsCost * totalStats;
        // Squaring makes the cost rise faster than the stats. For example, 20 points at 2 per
        // point gives 40, which squared is 1600.
        cost = Mathf.Pow(cost, 2);
        // reduce money to a more pretty number and round down
        cost -= cost % 25;
        // apply cost variation depending on the staff member's initials
        int specialExtra4 = stamina.GetValueOrDefault() * 3 + Skill * 2 + Charisma;
        // The seed weights stamina by 3 and skill by 2, and adds the character code of the name's
        // first letter when a name exists.
        if (Name != null) {
            specialExtra4 += Name[0];
        }
        System.Random random = new System.Random(specialExtra4);
        // the cost variation range is half of total stats, rounded to ones
        int halfStatsRounded = totalStats / 2;
        // scale the offset by five so the cost stays a round number
        int costOffset = random.Next(-halfStatsRounded, halfStatsRounded) * 5;
        // Next excludes its upper bound, so with 20 total stats the offset runs from -50 to 45 in
        // steps of 5.
        cost += costOffset;
        // asign minimum cost if calculated cost is too low
        cost = Mathf.Max(cost, HossimSettings.MinStaffMemberCost);
        return (int)cost;
    }

    public virtual Currency GetStaffCurrency() {
        return Currency.Regular;
    }

    /// <summary>
    /// When the arrays are present they overwrite the legacy fields. When absent, they are rebuilt
    /// from those fields, so both forms agree afterwards. A nonzero Status[1] becomes IsActive
    /// true.
    /// </summary>
    public override void UpdateLoadedContainer() {
        base.UpdateLoadedContainer();
        // update deprecated API fields after server loads old data - currently only the server stores stats and state of staff as an array
        // attributes
        if (Stats == null) {
            Stats = new int[3];
            Stats[0] = skill.GetValueOrDefault();
            Stats[1] = charisma.GetValueOrDefault();
            Stats[2] = stamina.GetValueOrDefault();
        } else {
            skill = Stats[0];
            charisma = Stats[1];
            stamina = Stats[2];
        }
        // status
        if (Status == null) {
            Status = new int[3];
            Status[0] = modelVariation.GetValueOrDefault();
            Status[1] = Convert.ToInt32(IsActive.GetValueOrDefault());
            Status[2] = currentEnergy.GetValueOrDefault();
        } else {
            modelVariation = Status[0];
            IsActive = Convert.ToBoolean(Status[1]);
            currentEnergy = Status[2];
        }
    }

    /// <summary>
    /// Clears the legacy fields so the JSON carries only the arrays. Until UpdateLoadedContainer
    /// runs again, the stat getters read 0.
    /// </summary>
    public override void PrepareContainerForSave() {
        base.PrepareContainerForSave();
        skill = null;
        charisma = null;
        stamina = null;
        modelVariation = null;
        IsActive = null;
        currentEnergy = null;
    }

    public override Sprite GetPortrait() {
        return PersonManager.GetStaffPortrait(this.PersonType, this.Gender, this.GetPortraitIndex());
    }

    public abstract Staff CreateStaffFromContainer(bool loadedFromServer);

    /// <summary>
    /// Returns an empty list, not null, when there is no equipment.
    /// </summary>
    public List<WarehouseItemType> GetEquipmentItems() {
        var retList = new List<WarehouseItemType>();
        if (this.Equipment == null) {
            return retList;
        }
        for (int i = 0; i < this.Equipment.Count; i++) {
            retList.Add(this.Equipment[i].ItemType);
        }
        return retList;
    }
}
