/*
 * Seven equipment slot kinds, numbered 0 to 6 from RoomPermanent.
 */
using UnityEngine;

public enum EquipmentSlotType
{
    RoomPermanent,
    PatientBooster,
    Doctor,
    Nurse,
    Handyman,
    StaffBooster,
    GlobalBooster
}
