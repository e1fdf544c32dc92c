/*
 * Shows a row of room icons, each marked neutral, succeeded or failed, with an arrow on one of
 * them. RefreshList walks the fixed array of item components in step with the room types and
 * statuses. It refreshes each item through one of its two refresh methods and hides the items left
 * over. Each item keeps the room type it was last refreshed with, so a click opens a popup above
 * the item naming that room.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DoozyUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine.Events;
using TMPro;

public class RoomIconsList : MonoBehaviour
{
    /// <summary>
    /// Room types beyond this array's length are not shown, and items beyond the number of room
    /// types are hidden.
    /// </summary>
    public RoomIconsListItem[] ListItems;

    public void RefreshList(List<RoomType> roomTypes, List<int> roomStatuses)
    {
        if (roomTypes == null)
        {
            return;
        }

        if (roomStatuses == null)
        {
            roomStatuses = new List<int>();
        }

        // Pads statuses with zeros, meaning neutral, so indexing by room position stays in range;
        // when a list is passed in, the zeros are added to the caller's own list.
        while (roomStatuses.Count < roomTypes.Count)
        {
            roomStatuses.Add(0);
        }

        // Counts statuses equal to 1 and puts the arrow on the item at that index: statuses [1, 1,
        // 0, -1] give 2, so the third item gets the arrow.
        int item = 0;
        for (int i=0; i<roomStatuses.Count; i++)
        {
            if (roomStatuses[i] == 1)
            {
                item++;
            }
        }

        int i2 = 0;
        for (  ; i2<ListItems.Length && i2<roomTypes.Count; i2++)
        {
            var currRItem = ListItems[i2];
            if (roomStatuses[i2] == 0)
            {
                currRItem.RefreshNeutral(roomTypes[i2]);
            }
            else
            {
                // Positive statuses show success and negative ones failure, though only a value of
                // exactly 1 moves the arrow.
                bool currRStatus = roomStatuses[i2] > 0;
                currRItem.RefreshWithStatus(roomTypes[i2], currRStatus);
            }
            currRItem.ToggleArrowIndicator(i2 == item);
        }

        // i2 carries on from where the first loop stopped, so only the unused items are hidden.
        for (  ; i2<ListItems.Length; i2++)
        {
            ListItems[i2].Hide();
        }
    }
}

//---------------------------------------

public class RoomIconsListItem : MonoBehaviour
{
    public Image RegularBgImage;
    public Image SuccessBgImage;
    public Image RoomIcon;
    public Image CheckmarkIcon;
    public GrayoutPanel GrayoutPanel;
    public GameObject ArrowIndicator;
    public TextMeshProUGUI RoomShortName;
    
    private RoomType roomType;

    private void Start()
    {
        // RemoveAllListeners clears only listeners added from script before OnListItemClick is
        // added, so the handler is registered once; an item without a Button gets no click
        // handling.
        var myButton = GetComponent<Button>();
        if (myButton != null)
        {
            myButton.onClick.RemoveAllListeners();
            myButton.onClick.AddListener(OnListItemClick);
        }
    }

    private void OnListItemClick()
    {
        var uiPopup = UIPopup.Instance;
        var rectTransform = GetComponent<RectTransform>();
        string roomName = RoomDefinition.GetRoomName(roomType);

        uiPopup.ShowPopup(rectTransform, roomName, PopupDirection.Up);
    }

    public void RefreshNeutral(RoomType roomType)
    {
        this.roomType = roomType;

        RefreshBaseDetails(roomType);
        RefreshRoomAvailable(false);
        ToggleCheckMark(false);
        ToggleBackground(false);
        Show();
    }

    private void RefreshBaseDetails(RoomType roomType)
    {
        if (RoomIcon != null)
        {
            Sprite roomIcon = RoomDefinition.GetRoomIcon(roomType);
            RoomIcon.sprite = roomIcon;
        }

        if (RoomShortName != null)
        {
            string nameString = RoomDefinition.GetRoomShortName(roomType);
            RoomShortName.text = nameString;
        }
    }

    /// <summary>
    /// Success shows the checkmark over the success background; failure keeps the regular
    /// background and grays the item out.
    /// </summary>
    public void RefreshWithStatus(RoomType roomType, bool success)
    {
        this.roomType = roomType;

        RefreshBaseDetails(roomType);

        if (success)
        {
            RefreshRoomAvailable(false);
            ToggleCheckMark(true);
            ToggleBackground(true);
        }
        else
        {
            RefreshRoomAvailable(true);
            ToggleCheckMark(false);
            ToggleBackground(false);
        }
        Show();
    }

    public void ToggleArrowIndicator(bool show)
    {
        if (ArrowIndicator != null)
        {
            ArrowIndicator.SetActive(show);
        }
    }

    private void RefreshRoomAvailable(bool flag)
    {
        if (GrayoutPanel != null)
        {
            GrayoutPanel.ToggleGray(flag);
        }
    }
    private void ToggleCheckMark(bool flag)
    {
        if (CheckmarkIcon != null)
        {
            CheckmarkIcon.gameObject.SetActive(flag);
        }
    }
    private void ToggleBackground(bool success)
    {
        if (SuccessBgImage != null)
        {
            SuccessBgImage.gameObject.SetActive(success);
        }

        if (RegularBgImage != null)
        {
            RegularBgImage.gameObject.SetActive(!success);
        }
    }


    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClick()
    {
    }
}
