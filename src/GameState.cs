/*
 * Input and editing states numbered from 1, so default 0 matches no member.
 */
using UnityEngine;


public enum GameState
{
    Idle = 1,
    RoomPlacement,
    PropPlacement,
    RoomDetails,
    PropDetails,
    RoomMovement,
    PropMovement,
    PersonDetails,
    BlockDetails
}   
