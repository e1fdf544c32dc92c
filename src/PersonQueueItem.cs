/*
 * One slot in a room queue panel. Init binds a Person, which may be null for an empty slot, sets
 * the VIP background and the slot-number visibility, and fills the patient displays; FixedUpdate
 * then keeps the display refreshed. Dragging a filled slot shows a floating copy that follows the
 * pointer and reports its position to the DragDropGroup, which tracks the closest drop item. On
 * release the two people are swapped in the current room's queue and the parent
 * RoomQueueController rebuilds the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

public class PersonQueueItem : MonoBehaviour, IDragDropGroupItem, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    [SerializeField]
    PatientDetailedListItem patientDisplay;

    [SerializeField]
    GameObject regularPersonBg;

    [SerializeField]
    GameObject vipPersonBg;
    
    [SerializeField]
    GameObject regularPanel;

    [SerializeField]
    GameObject dragIndicator;

    [SerializeField]
    PatientDetailedListItem draggedPatientDisplay;

    [SerializeField]
    GameObject closestDragTargetIndicator;

    [SerializeField]
    GameObject vipBannerImage;

    [SerializeField]
    TextMeshProUGUI itemQueueIndex;

    Person attachedPerson;
    RoomQueueController parentPanel;

    DragDropGroup dragDropGroup;

    void Awake()
    {
        parentPanel = GetComponentInParent<RoomQueueController>();
        if (itemQueueIndex != null)
        {
            // The number comes from sibling order and is zero-padded to two digits, so the third
            // child shows "03".
            int number = transform.GetSiblingIndex() + 1;
            itemQueueIndex.text = number.ToString("D2");
        }

        // Requires draggedPatientDisplay and closestDragTargetIndicator to be assigned. Both drag
        // visuals start hidden.
        draggedPatientDisplay.gameObject.SetActive(false);
        closestDragTargetIndicator.gameObject.SetActive(false);
    }

    public void Init(Person person)
    {
        attachedPerson = person;
        RefreshBgDisplay(person);
        RefreshQueueIndex(person);
        RefreshPatientDisplay(attachedPerson);
    }

    /// <summary>
    /// Each fixed step re-reads the patient so the details stay current; empty slots hide the
    /// display.
    /// </summary>
    void FixedUpdate()
    {
        if (attachedPerson == null)
        {
            patientDisplay.gameObject.SetActive(false);
        }
        else
        {
            patientDisplay.gameObject.SetActive(true);
            RefreshPatientDisplay(attachedPerson);
        }
    }

    private void RefreshBgDisplay(Person person)
    {
        Patient pat = person as Patient;
        // Non-patients and non-VIP patients get the VIP visuals turned off.
        bool isVip = pat != null && pat.PatientClass == PatientClass.Vip;

        if (vipPersonBg != null)
        {
            vipPersonBg.SetActive(isVip);
        }

        if (vipBannerImage != null)
        {
            vipBannerImage.SetActive(isVip);
        }
    }

    private void RefreshQueueIndex(Person person)
    {
        if (itemQueueIndex != null)
        {
            // The slot number shows only on empty slots; filled slots hide it.
            itemQueueIndex.gameObject.SetActive(person == null);
        }
    }

    private void RefreshPatientDisplay(Person person)
    {
        Patient pat = person as Patient;
        // People who are not patients leave both displays as they were.
        if (pat == null)
        {
            return;
        }

        if (patientDisplay != null)
        {
            patientDisplay.Init(pat);
        }

        if (draggedPatientDisplay != null)
        {
            draggedPatientDisplay.Init(pat);
        }
    }

    private void MovePersonInQueue(Person swap)
    {
        Room room = GameController.Instance.CurrentRoom;

        // Nothing happens without a current room or an attached person. After the swap the parent
        // panel rebuilds the queue so the slots rebind.
        if (room == null || attachedPerson == null)
        {
            return;
        }

        room.SwapPeopleInQueue(attachedPerson, swap);

        if (parentPanel != null)
        {
            parentPanel.RefreshRoomQueue();
        }
    }

    public bool IsDisplayingPerson(Person person)
    {
        return this.attachedPerson == person;
    }

    #region DragDropGroup

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Empty slots cannot be dragged.
        if (!IsValidDragDropTarget())
        {
            return;
        }

        ToggleDragIndicators(true);

        if (dragDropGroup != null)
        {
            dragDropGroup.CurrentDragItem = this;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!IsValidDragDropTarget())
        {
            return;
        }

        // The pointer position is read from Input.mousePosition and converted through the UI
        // camera; the floating copy follows it and the group updates the closest drop item.
        Vector2 touchPosition = CameraManager.Instance.UICamera.ScreenToWorldPoint(Input.mousePosition);
        draggedPatientDisplay.transform.position = touchPosition;

        if (dragDropGroup != null)
        {
            dragDropGroup.UpdateClosestDropItem(touchPosition);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The swap happens only for a valid drag with a closest item. EndDrag and hiding the
        // indicators run in every case, so a drag without a target still resets.
        if (IsValidDragDropTarget() && dragDropGroup != null && dragDropGroup.ClosestDropItem != null)
        {
            PersonQueueItem dropItem = dragDropGroup.ClosestDropItem as PersonQueueItem;
            if (dropItem != null)
            {
                MovePersonInQueue(dropItem.attachedPerson);
            }
        }

        if (dragDropGroup != null)
        {
            dragDropGroup.EndDrag();
        }

        ToggleDragIndicators(false);
    }

    void ToggleDragIndicators(bool flag)
    {

        if (dragIndicator != null)
        {
            dragIndicator.gameObject.SetActive(flag);
        }

        if (draggedPatientDisplay != null)
        {
            draggedPatientDisplay.gameObject.SetActive(flag);

            if (flag)
            {
                // While dragging, the copy moves to the parent and becomes the last sibling so it
                // draws above the other slots. It returns under this item on release.
                draggedPatientDisplay.transform.SetParent(transform.parent);
                draggedPatientDisplay.transform.SetAsLastSibling();
            }
            else
            {
                draggedPatientDisplay.transform.SetParent(transform);
            }
        }

    }

    public void SetDragDropGroup(DragDropGroup group)
    {
        this.dragDropGroup = group;
    }

    public Vector2 GetPosition()
    {
        return transform.position;
    }

    public bool IsValidDragDropTarget()
    {
        // Empty slots are not valid targets.
        return attachedPerson != null;
    }

    public void RefreshAsClosestTarget(bool isClosest)
    {
        if (closestDragTargetIndicator != null)
        {
            closestDragTargetIndicator.SetActive(isClosest);
        }
    }

    #endregion

}
