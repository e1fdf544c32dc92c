/*
 * Fills a scrolling shop list with room cards filtered by shop mode. Start builds the full card
 * data once, sorted by unlock level, into the inherited Data list. ReloadData copies the entries
 * matching a mode into visibleRooms and tells the scroller to reload. The scroller then calls
 * GetNumberOfCells and RefreshCellViewData, which both read visibleRooms, so Start must have run
 * before ReloadData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DoozyUI;
using EnhancedUI.EnhancedScroller;

public class RoomListController : EnhancedListController
{
    List<ShopCardRoomData> visibleRooms;
    
    protected override void Start()
    {
        base.Start();
        CreateRoomListData();
        visibleRooms = new List<ShopCardRoomData>();
    }

    private void CreateRoomListData()
    {
        var roomsValues = (RoomType[])EnumUtil.GetValues<RoomType>();
        // Orders by unlock level, then by enum value for rooms unlocking at the same level, e.g.
        // two level-3 rooms with values 7 and 4 come out as 4, 7.
        Array.Sort(roomsValues, (RoomType r1, RoomType r2)=>
        {
            int r1Level = RoomDefinition.GetRoomUnlockLevel(r1);
            int r2Level = RoomDefinition.GetRoomUnlockLevel(r2);

            int cmp = r1Level.CompareTo(r2Level);
            if (cmp == 0)
            {
                return ((int)r1).CompareTo((int)r2);
            }
            return cmp;
        });

        for (int i = 0; i < roomsValues.Length; i++)
        {
            var roomType = roomsValues[i];
            // None gets no card.
            if (roomType == RoomType.None)
            {
                continue;
            }

            ShopCardRoomData currData = new ShopCardRoomData(roomType);
            Data.Add(currData);
        }

    }


    public void ReloadData(ShopModeRooms shopMode)
    {
        visibleRooms.Clear();

        for (int i = 0; i<this.Data.Count; i++)
        {
            var currData = this.Data[i] as ShopCardRoomData;
            bool roomVisible = ShouldRoomCardBeShown(shopMode, currData.RoomType);
            if (roomVisible)
            {
                visibleRooms.Add(currData);
            }
        }

        this.ScrollView.ReloadData();
    }

    private bool ShouldRoomCardBeShown(ShopModeRooms shopMode, RoomType roomType)
    {
        // Diagnostic mode also lists Reception; any mode other than the three named shows no
        // rooms.
        if (shopMode == ShopModeRooms.Diagnostic)
        {
            return RoomDefinition.IsRoomDiagnosisRoom(roomType) || roomType == RoomType.Reception;
        }
        else if (shopMode == ShopModeRooms.Treatment)
        {
            return RoomDefinition.IsRoomTreatmentRoom(roomType);
        }
        else
        {
            return shopMode == ShopModeRooms.Utility && RoomDefinition.IsRoomUtilityRoom(roomType);
        }
    }

    public override void RefreshCellViewData(EnhancedScrollerCellView cellView, int dataIndex, int cellIndex)
    {
        var shopCardView = cellView as ShopCardRoom;
        // dataIndex counts within the filtered visibleRooms, not within Data.
        var data = visibleRooms[dataIndex];

        shopCardView.Init(data.RoomType);
    }

    public override int GetNumberOfCells(EnhancedScroller scroller)
    {
        return visibleRooms.Count;
    }
}
