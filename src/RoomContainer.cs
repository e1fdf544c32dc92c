/*
 * Holds a room's save data and converts it between a live Room and JSON. Type, level and stored
 * money are written compactly in the RoomData array under "rum". UpdateLoadedContainer syncs that
 * array with the nullable fields after loading, and PrepareContainerForSave nulls the fields so
 * that only the array is written. CreateRoomFromContainer calls UpdateLoadedContainer first. It
 * then rebuilds either a construction site or a finished room, and restores the upgrade timer,
 * condition, handyman, money and permanent equipment, logging a crash-report exception if the cell
 * or the room cannot be found.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class RoomContainer : GridItemContainer {

    [JsonProperty("room_type", NullValueHandling = NullValueHandling.Ignore)]
    public int? RoomType;  // saved as an int to keep loading the json simple
    [JsonProperty("level", NullValueHandling = NullValueHandling.Ignore)]
    public int? Level;  // saved as an int to keep loading the json simple
    [JsonProperty("stored_money", NullValueHandling = NullValueHandling.Ignore)]
    public int? StoredMoney;
    /// <summary>
    /// Layout: index 0 is the room type, 1 the level, 2 the stored money.
    /// </summary>
    [JsonProperty("rum")]
    public int[] RoomData;
    /// <summary>
    /// Zero is not written, so 0 means there is no construction. CreateRoomFromContainer uses a
    /// start time greater than 0 as its test.
    /// </summary>
    [JsonProperty("construction_time_end", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long ConstructionEndTime;
    [JsonProperty("construction_time_start", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long ConstructionStartTime;
    [JsonProperty("upgrade_time_end", DefaultValueHandling = DefaultValueHandling.Ignore)]
    public long UpgradeEndTime;
    [JsonProperty("permanent_equipment", NullValueHandling = NullValueHandling.Ignore)]
    public List<EquipmentContainer> PermanentEquipment;
    [JsonProperty("FixingHandymanId", NullValueHandling = NullValueHandling.Ignore)]
    public long? FixingHandymanId;

    /// <summary>
    /// Default to storing RoomConditions as max
    /// </summary>
    [JsonIgnore]
    public int RoomCondition = HossimSettings.MaxRoomCondition;

    public RoomContainer() {}

    public RoomContainer(Room room) : base(room) {
        // A null room leaves only the base fields set, and RoomData stays null.
        if (room == null) { return; }

        ItemId = room.ItemId;
        RoomData = new int[3];
        RoomData[0] = (int)room.RoomType;
        RoomData[1] = room.Level;
        RoomData[2] = room.StoredMoney;

        if (room.ConstructionTimer != null) {
            ConstructionStartTime = TimeManager.DateTimeToUnixTimeStamp(room.ConstructionTimer.StartTime);
            ConstructionEndTime = TimeManager.DateTimeToUnixTimeStamp(room.ConstructionTimer.EndTime);
        }

        if (room.IsBeingUpgraded && room.UpgradeTimer != null) {
            UpgradeEndTime = TimeManager.DateTimeToUnixTimeStamp(room.UpgradeTimer.EndTime);
        }

        RoomCondition = room.RoomCondition;
        if (room.FixingHandyman != null) {
            FixingHandymanId = room.FixingHandyman.PersonId;
        } else {
            FixingHandymanId = null;
        }

        PermanentEquipment = new List<EquipmentContainer>();
        for (int ii = 0; ii < room.PermanentEquipment.Count; ii++) {
            if (room.PermanentEquipment[ii] != null && room.PermanentEquipment[ii].HasEquipment()) {
                PermanentEquipment.Add(new EquipmentContainer(room.PermanentEquipment[ii].GetCurrentEquipment()));
            }
        }
        // An empty list becomes null so that NullValueHandling drops the key from the JSON.
        if (PermanentEquipment.Count == 0) {
            PermanentEquipment = null;
        }
    }

    public Room CreateRoomFromContainer() {
        // This must run first, so that RoomType, Level and StoredMoney are filled from RoomData
        // before they are read below.
        UpdateLoadedContainer();

        // Missing coordinates default to 0, so they look up cell 0,0.
        GridCell cell = GridManager.Instance.GetGridCell(GridX.GetValueOrDefault(), GridY.GetValueOrDefault());
        if (cell == null) {
            string reason = "Couldn't create room: couldn't find cell " + GridX.GetValueOrDefault() + ", " + GridY.GetValueOrDefault();
            LogRoomPlacementException(reason);
            return null;
        }

        Room room;
        if (ConstructionStartTime > 0) {
            // we have to circumvent normal construction procedure because we can only build valid rooms normally
            room = Hospital.CreateConstructionSite((RoomType)this.RoomType.GetValueOrDefault(), new Vector2(GridX.GetValueOrDefault(), GridY.GetValueOrDefault()), (ItemRotation)Rotation.GetValueOrDefault(), ConstructionStartTime, ConstructionEndTime, ItemId);
        } else {
            room = Hospital.CreateRoom((RoomType)this.RoomType.GetValueOrDefault(), new Vector2(GridX.GetValueOrDefault(), GridY.GetValueOrDefault()), (ItemRotation)Rotation.GetValueOrDefault(), ItemId, Level.GetValueOrDefault());
        }

        if (room == null) {
            string reason = "Error creating room from container! RoomType: " + this.RoomType + ", position:" + this.GridX + "," + this.GridY;
            LogRoomPlacementException(reason);
            return null;
        }

        // The upgrade is restarted toward the next level, and its end time is then replaced with
        // the saved one, so the remaining time carries over.
        if (UpgradeEndTime > 0) {
			room.StartUpgrade(RoomDefinition.GetNextRoomLevel(room.RoomType, room.Level));
			if (room.UpgradeTimer != null) {
                room.UpgradeTimer.EndTime = TimeManager.UnixTimeStampToDateTime(UpgradeEndTime);
            }
        }

        room.RoomCondition = RoomCondition;
        if (FixingHandymanId != null) {
            // If no handyman has the saved id, Find returns null and FixingHandyman stays null.
            room.FixingHandyman = StaffManager.Instance.GetStaffMembersOfType(PersonType.Handyman).Find((handy) => handy.PersonId == FixingHandymanId) as Handyman;
        }

        room.StoredMoney = StoredMoney.GetValueOrDefault();

        if (PermanentEquipment != null) {
            room.AddEquipment(GetPermanentEquipmentItems());
        }

        return room;
    }

    private void LogRoomPlacementException(string reason) {
        string tag = "RoomPlacement";
        CrashManager.LogException(tag, reason);
    }

    public override void UpdateLoadedContainer() {
        base.UpdateLoadedContainer();

        // With no "rum" array in the JSON, the array is built from the separate fields. Otherwise
        // the array wins and overwrites them.
        if (RoomData == null) {
            RoomData = new int[3];
            RoomData[0] = RoomType.GetValueOrDefault();
            RoomData[1] = Level.GetValueOrDefault();
            RoomData[2] = StoredMoney.GetValueOrDefault();
        } else {
            RoomType = RoomData[0];
            Level = RoomData[1];
            StoredMoney = RoomData[2];
        }
    }

    public override void PrepareContainerForSave() {
        base.PrepareContainerForSave();

        // Nulling these drops their keys from the JSON, while the values stay in RoomData. After
        // this, UpdateLoadedContainer must run again before the fields are read.
        RoomType = null;
        Level = null;
        StoredMoney = null;
    }

    /// <summary>
    /// PermanentEquipment must be non-null here. CreateRoomFromContainer checks for that before
    /// calling.
    /// </summary>
    public List<WarehouseItemType> GetPermanentEquipmentItems() {
        List<WarehouseItemType> equipmentList = new List<WarehouseItemType>();
        for (int ii = 0; ii < PermanentEquipment.Count; ii++) {
            equipmentList.Add(PermanentEquipment[ii].ItemType);
        }

        return equipmentList;
    }
}
