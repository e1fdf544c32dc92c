/*
 * Keeps static registries of rooms placed on the grid, rooms still being built and rooms held in
 * storage, and derives purchase rules, timers and instant-finish diamond costs from them. New
 * rooms come from CreateNewRoom, which attaches controllers; callers register them with AddRoom or
 * AddConstructionSite and drop them with the matching Remove call. ClearRooms tears everything
 * down. The placed and construction lists are created on first access, and costs and times read
 * tuning values from HossimSettings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using DoozyUI;

public class RoomManager
{

    /// <summary>
    /// In testing, one dummy object fills both the grid item and room controller roles and another
    /// fills both UI roles. Otherwise a pooled base object is taken, and its RoomController and
    /// RoomUIController are reused or added, each serving both of its roles.
    /// </summary>
    private static void AttachRoomControllers(Room room)
    {
        if (HossimSettings.IsTesting)
        {
            var dummyController = new RoomControllerDummy();
            room.GridItemController = dummyController;
            room.RoomController = dummyController;

            var dummyUiController = new WorldUI.RoomUIControllerDummy();
            room.GridItemUIController = dummyUiController;
            room.RoomUIController = dummyUiController;
        }
        else
        {
            var baseObj = PooledResourceManager.Instance.GetRoomBaseObject();
            var roomController = baseObj.GetComponent<RoomController>();
            if (roomController == null)
            {
                roomController = baseObj.AddComponent<RoomController>();
            }
            room.GridItemController = roomController;
            room.RoomController = roomController;

            var roomUiController = baseObj.GetComponent<WorldUI.RoomUIController>();
            if(roomUiController == null)
            {
                roomUiController = baseObj.AddComponent<WorldUI.RoomUIController>();
            }
            room.GridItemUIController = roomUiController;
            room.RoomUIController = roomUiController;
        }

    }

    #region Placed Rooms

    /// <summary>
    /// Created on first read, so callers never see null; most lookups below still skip null
    /// entries.
    /// </summary>
    public static List<Room> PlacedRooms
    {
        get {
            if (placedRooms == null)
            {
                placedRooms = new List<Room>();
            }
            return placedRooms;
        }
    }

    /// <summary>
    /// A room already in the list is ignored, so registering twice leaves one entry.
    /// </summary>
    public static void AddRoom(Room room)
    {
        if (!PlacedRooms.Contains(room))
        {
            PlacedRooms.Add(room);
        }
    }

    public static void RemoveRoom(Room room)
    {
        PlacedRooms.Remove(room);
    }

    /// <summary>
    /// HandymanCloset gets its own subclass; Init runs before the controllers are attached, and the
    /// room is not added to any list here.
    /// </summary>
    public static Room CreateNewRoom(RoomType roomType)
    {
        Room room;
        if(roomType == RoomType.HandymanCloset)
        {
            room = new HandymanCloset();
        }
        else
        {
            room = new Room();
        }

        room.Init(roomType);

        AttachRoomControllers(room);

        return room;
    }

    public static void ClearRooms()
    {
        // Walks backwards so that, if the calls below take the current room out of the list, the
        // next index still points at an unvisited room.
        for(int i=PlacedRooms.Count-1; i>=0; i--)
        {
            var currRoom = PlacedRooms[i];

            if (currRoom != null)
            {
                for(int j=0; j<currRoom.RoomProps.Count-1; j++)
                {
                    currRoom.RoomProps[j].GridItemController.Destroy();
                }

                // For each room, RemoveItem, controller destruction and ItemDeleted run in that
                // order; construction sites get the same three calls below.
                currRoom.RemoveItem();
                currRoom.GridItemController.Destroy();
                currRoom.ItemDeleted();
            }
        }

        for(int i=ConstructionSites.Count-1; i>=0; i--)
        {
            var currSite = ConstructionSites[i];

            if (currSite != null)
            {
                currSite.RemoveItem();
                currSite.GridItemController.Destroy();
                currSite.ItemDeleted();
            }
        }

        // All three lists are emptied afterwards, including stored rooms, which get no teardown
        // calls.
        ConstructionSites.Clear();
        PlacedRooms.Clear();
        StoredRooms.Clear();
    }

    /// <summary>
    /// Counts placed rooms of the type; with activeOnly set, rooms whose IsRoomActive is false are
    /// left out.
    /// </summary>
    public static int GetPlacedRoomsCount(RoomType type, bool activeOnly = false)
    {
        int count = 0;

        for (int i=0; i<PlacedRooms.Count; i++)
        {
            var currRoom = PlacedRooms[i];
            if (currRoom != null && currRoom.RoomType == type)
            {
                if (activeOnly)
                {
                    if (currRoom.IsRoomActive)
                    {
                        count++;
                    }
                }
                else
                {
                    count++;
                }
            }
        }

        return count;
    }

    public static int GetFullyEquippedRoomsCount()
    {
        int count = 0;
        for (int i=0; i<PlacedRooms.Count; i++)
        {
            if (PlacedRooms[i].IsFullyEquipped())
            {
                count++;
            }
        }
        return count;
    }

    public static List<Room> GetPlacedRoomsOfType(RoomType type)
    {
        List<Room> rooms = new List<Room>();

        for (int i=0; i<PlacedRooms.Count; i++)
        {
            var currRoom = PlacedRooms[i];
            if (currRoom != null && currRoom.RoomType == type)
            {
                rooms.Add(currRoom);
            }
        }

        return rooms;
    }

    /// <summary>
    /// Region matching goes through the room's centre cell, so rooms without one are never
    /// returned; construction sites, when included, follow the placed rooms in the result.
    /// </summary>
    public static List<Room> GetPlacedRoomsInRegion(int regionId, bool includeConstructionSites = true)
    {
        var rooms = new List<Room>();

        for (int i = 0; i < PlacedRooms.Count; i++)
        {
            Room currentRoom = PlacedRooms[i];
            if (currentRoom != null && currentRoom.CenterCell != null && currentRoom.CenterCell.BlockRegion == regionId)
            {
                rooms.Add(currentRoom);
            }
        }

        if (includeConstructionSites)
        {
            for (int i = 0; i < ConstructionSites.Count; i++)
            {
                Room currentSite = ConstructionSites[i];
                if (currentSite != null && currentSite.CenterCell != null && currentSite.CenterCell.BlockRegion == regionId)
                {
                    rooms.Add(currentSite);
                }
            }
        }
        
        return rooms;
    }



    #endregion

    #region Construction Sites

    public static List<Room> ConstructionSites
    {
        get {
            if (constructionSites == null)
            {
                constructionSites = new List<Room>();
            }
            return constructionSites;
        }
    }

    public static void AddConstructionSite(Room room)
    {
        if (!ConstructionSites.Contains(room))
        {
            ConstructionSites.Add(room);
        }
    }

    public static void RemoveConstructionSite(Room room)
    {
        ConstructionSites.Remove(room);
    }

    public static int GetConstructionSitesCount(RoomType type)
    {
        return ConstructionSites.FindAll((room) => room != null && room.RoomType == type).Count;
    }

    public static List<Room> GetConstructionSitesOfType(RoomType type)
    {
        return ConstructionSites.FindAll((room) => room != null && room.RoomType == type);
    }

    #endregion

    #region Stored Rooms

    public static int GetStoredRoomsOfType(RoomType roomType)
    {
        int count = 0;
        for(int i=0; i< StoredRooms.Count; i++)
        {
            if(StoredRooms[i].RoomType == roomType)
            {
                count++;
            }
        }
        
        return count;
    }

    /// <summary>
    /// Each call adds a separate entry, so storing the same type twice gives two entries; equipment
    /// may be null.
    /// </summary>
    public static void StoreRoom(RoomType roomType, int level, List<WarehouseItemType> equipment = null)
    {
        StoredRooms.Add(new StoredRoomContainer(roomType, level, equipment));
    }

    /// <summary>
    /// Takes out only the first stored entry of the type; with none, it logs an error and changes
    /// nothing.
    /// </summary>
    public static void RemoveStoredRoom(RoomType roomType)
    {
        var storedRoom = GetFirstStoredRoom(roomType);
        if (storedRoom == null)
        {
            Debug.LogError("Error: tried to remove room type from storage when room doesn't exist! " + roomType);
            return;
        }

        StoredRooms.Remove(storedRoom);
    }

    public static StoredRoomContainer GetFirstStoredRoom(RoomType roomType)
    {
        for(int i=0; i< StoredRooms.Count; i++)
        {
            if(StoredRooms[i].RoomType == roomType)
            {
                return StoredRooms[i];
            }
        }

        return null;
    }

    #endregion

    /// <summary>
    /// Placed rooms are searched first, and construction sites only when asked and nothing matched;
    /// the first match by ItemId wins.
    /// </summary>
    public static Room GetRoomById(long id, bool includeConstructionSites = false)
    {
        Room foundRoom = null;

        for(int i=0; i< PlacedRooms.Count; i++)
        {
            if(PlacedRooms[i] != null && PlacedRooms[i].ItemId == id)
            {
                foundRoom = PlacedRooms[i];
                break;
            }
        }

        if(foundRoom == null && includeConstructionSites)
        {
            for(int i=0; i< ConstructionSites.Count; i++)
            {
                if (ConstructionSites[i] != null && ConstructionSites[i].ItemId == id)
                {
                    foundRoom = ConstructionSites[i];
                    break;
                }
            }
        }

        return foundRoom;
    }

    //returns the room that has the highest level of this type
    public static Room GetMaxLeveledRoom(RoomType roomType)
    {
        // Starts below any level, so the first active room of the type is taken. The strict
        // comparison keeps the earlier room on ties. Inactive rooms are ignored, giving null if
        // none is active.
        int maxLevel = -1;
        Room maxRoom = null;

        for(int i=0; i< PlacedRooms.Count; i++)
        {
            Room room = PlacedRooms[i];
            if (room != null && room.RoomType == roomType && room.IsRoomActive)
            {
                int level = room.Level;
                if (level > maxLevel)
                {
                    maxLevel = level;
                    maxRoom = room;
                }
            }
        }

        return maxRoom;
    }

    /// <summary>
    /// A stored room of the type allows the purchase at once, skipping the single-site check, the
    /// level limit and the price. Otherwise placed rooms plus rooms of the type under construction
    /// must stay below the number allowed at the player's level. For example, 1 placed and 1
    /// building against an allowance of 2 gives 2 &lt; 2, which is false. The player must also be
    /// able to pay the regular-currency price.
    /// </summary>
    public static bool CanPurchaseRoom(RoomType roomType)
    {
        //rooms in storage are free
        int storedRoomCount = GetStoredRoomsOfType(roomType);
        if(storedRoomCount > 0)
        {
            return true;
        }

        if(!IsConstructionAllowed())
        {
            return false;
        }

        //rooms already purchased of this type
        int persistentRoomCount = GetPlacedRoomsCount(roomType, false);
        //rooms in construction of this type
        persistentRoomCount += GetConstructionSitesCount(roomType);

        bool canRoomBePurchasedWithLevel = persistentRoomCount < RoomDefinition.GetAllowedRoomsForType(roomType, PlayerProfile.CurrentPlayer.Level);
        
        int price = RoomDefinition.GetRoomPrice(roomType);
        bool hasEnoughCoins = PlayerProfile.CurrentPlayer.CanPay(price, Currency.Regular);

        return canRoomBePurchasedWithLevel && hasEnoughCoins;
    }

    /// <summary>
    /// With the single-site setting on, any construction site whose props are not yet placed, or
    /// that is still under construction, blocks new construction; an empty list allows it.
    /// </summary>
    public static bool IsConstructionAllowed()
    {
        if (!HossimSettings.SingleConstructionSiteAllowed)
        {
            return true;
        }

        if (ConstructionSites == null || ConstructionSites.Count == 0)
        {
            return true;
        }

        for(int i=0; i < ConstructionSites.Count; i++)
        {
            if (!ConstructionSites[i].ArePropsPlaced || ConstructionSites[i].IsUnderConstruction)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Puts every prop listed for the room type at the room's centre cell; placement stops at the
    /// first failure, leaving the props placed before it in the room.
    /// </summary>
    public static void AutoPlaceProps(Room room)
    {
        if (room == null)
        {
            return;
        }

        List<PropType> props = RoomDefinition.GetRoomProps(room.RoomType);

        if (props == null)
        {
            return;
        }

        for (int i = 0; i < props.Count; i++)
        {
            if (PlacePropInRoom(room, props[i], room.CenterCell) == null)
            {
                Debug.LogError("Couldn't place prop in room " + room.RoomType + ".Failed to place prop #" + i + ", " + props[i]);
                return;
            }
        }
    }

    /// <summary>
    /// Returns null only for a missing room or cell, before any prop is created. Otherwise the new
    /// prop is tied to the room by ItemId, fixed to the cell, and marked developer-only and
    /// non-interactable. It is then appended to the room's prop list and initialised against the
    /// room.
    /// </summary>
    public static Prop PlacePropInRoom(Room room, PropType propType, GridCell cell, int variation = 0)
    {
        if (room == null || cell == null)
        {
            return null;
        }

        var newProp = PropManager.CreateNewProp(propType, variation, room.Level);
        newProp.OwningRoomId = room.ItemId;
        newProp.DeveloperOnly = true;
        newProp.SetItemPosition(cell);
        newProp.FixPosition();
        newProp.ClearOverlappedCells();
        newProp.IsInteractable = false;
        room.RoomProps.Add(newProp);
        newProp.PropController.InitRoomProp(room);

        return newProp;
    }


    /// <summary>
    /// Each placed room of the type adds ConstructionTimerFactor times the initial time, truncated:
    /// an initial 600 s with 2 rooms and a factor of 0.5 gives 600 + 600 = 1200 s. Construction
    /// sites are not counted.
    /// </summary>
    public static int GetRoomConstructionTime(RoomType type) //in seconds
    {
        int roomCount = GetPlacedRoomsCount(type);
        int initialConstructionTime = RoomDefinition.GetRoomInitialConstructionTime(type);
        return initialConstructionTime + (int)(initialConstructionTime * roomCount * HossimSettings.ConstructionTimerFactor);
    }

    /// <summary>
    /// Free while the tutorial says so, or when the remaining time is within the free window. Up to
    /// ten minutes the cost is linear, 1.05 plus seconds times the per-second factor; beyond that
    /// it is mul × minutes^exp + add. The result is truncated and never below 1, e.g. with a factor
    /// of 0.01, 300 s gives 1.05 + 3 = 4.05, so 4.
    /// </summary>
    public static int GetRoomInstantConstructionCost(float remaining)
    {
        if (TutorialActionManager.ShouldInstantConstructionBeFree())
        {
            return 0;
        }

        if (remaining <= HossimSettings.InstantTimerCostFreeTime)
        {
            return 0;
        }

        float factor = HossimSettings.InstantConstructionCostPerSecond;
        float expMul = HossimSettings.InstantConstructionCostMul;
        float expPow = HossimSettings.InstantConstructionCostExp;
        float expAdd = HossimSettings.InstantConstructionCostAdd;
        float cost;
        if (remaining <= 10 * 60f) //10 minutes
        {
            cost = 1.05f + remaining * factor;
        }
        else
        {
            float rem = remaining / 60f; //remaining in minutes
            cost = expMul * Mathf.Pow(rem, expPow) + expAdd;
        }

        int costInt = (int)Mathf.Max(cost, 1);

        return costInt;
    }

    /// <summary>
    /// Turns a diamond amount into the seconds of construction it pays for, in proportion to the
    /// full cost. For example, 1000 s remaining at a cost of 30 with 7 diamonds gives a ratio of
    /// 0.233, so 233 s, rounded down to 230. Enough diamonds for the full cost, a cost of zero (the
    /// float ratio becomes infinite) or a time inside the free window all return the whole
    /// remaining time.
    /// </summary>
    public static int GetInstantConstructionTimeForDiamonds(float remainingTime, int diamonds)
    {
        if (diamonds == 0)
        {
            return 0;
        }

        if (remainingTime <= HossimSettings.InstantTimerCostFreeTime)
        {
            return (int)remainingTime;
        }

        float diamondCost = GetRoomInstantConstructionCost(remainingTime);
        float diamondRatio = diamonds / diamondCost; //this should be 0-1
        if (diamondRatio >= 1)
        {
            return (int)remainingTime;
        }

        float newSeconds = remainingTime * diamondRatio;
        int time = (int)newSeconds;
        return time - (time % 10);
    }

    /// <summary>
    /// Purely linear, with no tutorial exemption or fixed offset: remaining seconds times the
    /// per-second factor, truncated, and at least 1 outside the free window.
    /// </summary>
    public static int GetRoomInstantUpgradeCost(float remaining)
    {
        if (remaining <= HossimSettings.InstantTimerCostFreeTime)
        {
            return 0;
        }

        float factor = HossimSettings.InstantConstructionCostPerSecond;
        int cost = (int)(remaining * factor);

        return Mathf.Max(cost, 1);
    }

    /// <summary>
    /// Same conversion as for construction, priced with the upgrade cost instead.
    /// </summary>
    public static int GetInstantUpgradeTimeForDiamonds(float remainingTime, int diamonds)
    {
        if (diamonds == 0)
        {
            return 0;
        }

        if (remainingTime <= HossimSettings.InstantTimerCostFreeTime)
        {
            return (int)remainingTime;
        }

        float diamondCost = GetRoomInstantUpgradeCost(remainingTime);
        float diamondRatio = diamonds / diamondCost; //this should be 0-1
        if (diamondRatio >= 1)
        {
            return (int)remainingTime;
        }

        float newSeconds = remainingTime * diamondRatio;
        int time = (int)newSeconds;
        return time - (time % 10);
    }

    //Returns: time for room upgrade in seconds
    public static float GetRoomUpgradeTime(int roomLevel)
    {
        // Multiplies the base time by level: level 1 by 5, level 2 by 60, level 3 and up by 300,
        // and level 0 or below unchanged; a base of 10 s gives 3000 s at level 3.
        float upgradeTime = HossimSettings.RoomUpgradeTime;
        if (roomLevel > 2)
        {
            upgradeTime *= 300;
        }
        else if (roomLevel > 1)
        {
            upgradeTime *= 60;
        }
        else if (roomLevel > 0)
        {
            upgradeTime *= 5;
        }

        return upgradeTime;
    }


    /// <summary>
    /// The closet goes to its own formatter. Otherwise up to five sections are built: treatment
    /// time and income only when the room has them, stored money always, and health and happiness
    /// only with a doctor present. Equipment bonuses are appended in green with their sign, and
    /// sections are joined by newlines, leaving blank lines for empty ones.
    /// </summary>
    public static string GetRoomStatsText(Room room)
    {
        if (room == null)
        {
            return string.Empty;
        }

        if (room.RoomType == RoomType.HandymanCloset)
        {
            return GetClosetStatsString(room);
        }

        string diagText = string.Empty;
        if (room.GetTotalTreatmentTime() > 0)
        {
            float treatmentTime = room.BaseTreatmentTime;
            int treatmentBonus = room.GetTreatmentTimeBonus();
            string colTreatBonus = string.Empty;
            if (treatmentBonus > 0)
            {
                colTreatBonus = UIUtil.GetColoredText(Constants.HexColorGreen, "-", StringUtil.GetTimeString(treatmentBonus));
            }

            diagText = string.Format("Treatment time  {0} {1}", UIUtil.GetColoredText(Constants.HexColorYellow, StringUtil.GetTimeString(room.BaseTreatmentTime)),
                                                                colTreatBonus);
        }


        string incomeText = string.Empty;
        if(room.BaseTreatmentIncome > 0)
        {
            int income = room.BaseTreatmentIncome;
            int incomeBonus = room.GetEquipmentIncomeBonus();
            string colIncomeBonus = string.Empty;
            if(incomeBonus > 0)
            {
                colIncomeBonus = UIUtil.GetColoredText(Constants.HexColorGreen, "+", incomeBonus.ToString());
            }

            incomeText = string.Format("Income per patient  {0} {1}", UIUtil.GetColoredText(Constants.HexColorYellow, room.BaseTreatmentIncome.ToString(), " ", UIUtil.GetInlineIcon(UIUtil.IconType.Coin)),
                                                                    colIncomeBonus);
        }

        string storedMoney = string.Empty;
        storedMoney = string.Format("Max stored money {0} / {1} {2}", room.StoredMoney, room.MaxStoredMoney, UIUtil.GetInlineIcon(UIUtil.IconType.Coin));

        string healthText = string.Empty;
        if(room.CurrentDoctor != null)
        {
            // The doctor's SkillCheck result is the main figure after the plus sign, with the
            // equipment bonus following it; happiness below uses CharismaCheck the same way.
            int healthBonus = room.GetEquipmentHealthBonus();
            int healthDocBonus = room.CurrentDoctor.SkillCheck();
            string colHealthBonus = string.Empty;
            if (healthBonus > 0)
            {
                colHealthBonus = UIUtil.GetColoredText(Constants.HexColorGreen, "+", healthBonus.ToString());
            }
            healthText = string.Format("Patient health +{0} {1} {2}", healthDocBonus, UIUtil.GetInlineIcon(UIUtil.IconType.RedCross), colHealthBonus);
        }

        string happinessText = string.Empty;
        if(room.CurrentDoctor != null)
        {
            int happinessBonus = room.GetEquipmentHappinessBonus();
            int happinessDocBonus = room.CurrentDoctor.CharismaCheck();
            string colHappBonus = string.Empty;
            if (happinessBonus > 0)
            {
                colHappBonus = UIUtil.GetColoredText(Constants.HexColorGreen, "+", happinessBonus.ToString());
            }

            happinessText = string.Format("Patient happiness +{0} {1} {2}", happinessDocBonus, UIUtil.GetInlineIcon(UIUtil.IconType.HappyFace), colHappBonus);
        }

        if(incomeText.Length == 0 && storedMoney.Length == 0 && diagText.Length == 0 && happinessText.Length == 0 && healthText.Length == 0)
        {
            return string.Empty;
        }

        return string.Format("{0}\n{1}\n{2}\n{3}\n{4}", diagText, incomeText, storedMoney, healthText, happinessText);
    }

    private static string GetClosetStatsString(Room room)
    {
        if (room == null || room.RoomType != RoomType.HandymanCloset)
        {
            return string.Empty;
        }

        var closet = room as HandymanCloset;
        if (closet == null)
        {
            return string.Empty;
        }

        string incomeText = string.Empty;
        string resupplyTimeText = string.Empty;

        // The resupply time comes from StaffManager rather than from the room.
        resupplyTimeText = UIUtil.GetColoredText(Constants.HexColorYellow, "Resupply time: ", StringUtil.GetTimeString(StaffManager.Instance.GetResupplyTime()));

        return string.Format("{0}\n{1}", incomeText, resupplyTimeText);
    }

    /// <summary>
    /// Unlike the two lists below, this one is public and created when the type loads, so it is
    /// never lazily rebuilt.
    /// </summary>
    public static List<StoredRoomContainer> StoredRooms = new List<StoredRoomContainer>();

    private static List<Room> placedRooms;
    private static List<Room> constructionSites;
}
