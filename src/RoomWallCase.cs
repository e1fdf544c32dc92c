/*
 * Picks the wall piece for one point on the room grid. Each case pairs a 2×2 pattern of room
 * labels with a piece type and an Euler rotation. GetWallCaseFromCellGroup compares a mapped cell
 * window against the cases in order and returns the first one that matches. In a pattern, 0 means
 * no owning room and 1, 2, 3… mark distinct rooms, numbered in the order first met. Index [0,1]
 * lies one column to the right of [0,0], and [1,0] lies one row below it.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomWallCase
{
    /// <summary>
    /// Builds the case table once, before first use. List order decides which case wins, because
    /// lookup stops at the first match, so adding a case ahead of an existing one with the same
    /// pattern hides the later one.
    /// </summary>
    static RoomWallCase()
    {
        DefinedWallCases = new List<RoomWallCase>
        {
            new RoomWallCase("DownRegular", WallType.RegularRD, Constants.Rotation180, new int[,] { { 1, 1 }, { 0, 0 } }),
            new RoomWallCase("RightRegular", WallType.RegularRD, Constants.Rotation90Neg, new int[,] { { 1, 0 }, { 1, 0 } }),
            new RoomWallCase("UpRegular", WallType.RegularLU, Vector3.zero, new int[,] { { 0, 0 }, { 1, 1 } }),
            new RoomWallCase("LeftRegular", WallType.RegularLU, Constants.Rotation90Neg, new int[,] { { 0, 1 }, { 0, 1 } }),

            new RoomWallCase("2-room DownRegular", WallType.RegularRD, Vector3.zero, new int[,] { { 1, 1 }, { 2, 2 } }),
            new RoomWallCase("2-room RightRegular", WallType.RegularRD, Constants.Rotation90, new int[,] { { 1, 2 }, { 1, 2 } }),
            new RoomWallCase("2-room UpRegular", WallType.RegularLU, Vector3.zero, new int[,] { { 1, 1 }, { 2, 2 } }),
            new RoomWallCase("2-room LeftRegular", WallType.RegularLU, Constants.Rotation90, new int[,] { { 1, 2 }, { 1, 2 } }),

            new RoomWallCase("Up", WallType.CornerUD, Vector3.zero, new int[,] { { 0, 0 }, { 1, 0 } }),
            new RoomWallCase("Down", WallType.CornerUD, Constants.Rotation180, new int[,] { { 0, 1 }, { 0, 0 } }),
            new RoomWallCase("Left", WallType.CornerLR, Constants.Rotation90Neg, new int[,] { { 0, 0 }, { 0, 1 } }),
            new RoomWallCase("Right", WallType.CornerLR, Constants.Rotation90, new int[,] { { 1, 0 }, { 0, 0 } }),

            new RoomWallCase("4-room cross", WallType.Cross, Vector3.zero, new int[,] { { 1, 2 }, { 3, 4 } }),
            new RoomWallCase("2-room cross #1", WallType.Cross, Constants.Rotation90, new int[,] { { 1, 0 }, { 0, 2 } }),
            new RoomWallCase("2-room cross #2", WallType.CrossDark, Vector3.zero, new int[,] { { 0, 1 }, { 2, 0 } }),

            new RoomWallCase("Adjacent corners #1", WallType.T, Constants.Rotation90, new int[,] { { 0, 1 }, { 0, 2 } }),
            new RoomWallCase("Adjacent corners #2", WallType.T, Constants.Rotation90Neg, new int[,] { { 1, 0 }, { 2, 0 } }),
            new RoomWallCase("Adjacent corners #3", WallType.TDark, Vector3.zero, new int[,] { { 1, 2 }, { 0, 0 } }),
            new RoomWallCase("Adjacent corners #4", WallType.T, Constants.Rotation180, new int[,] { { 0, 0 }, { 1, 2 } }),

            new RoomWallCase("Two-room corner #1a", WallType.TDark, Constants.Rotation180, new int[,] { { 1, 1 }, { 2, 0 } }),
            new RoomWallCase("Two-room corner #1b", WallType.TDark, Constants.Rotation180, new int[,] { { 1, 1 }, { 0, 2 } }),
            new RoomWallCase("Two-room corner #2a", WallType.T, Constants.Rotation90Neg, new int[,] { { 0, 1 }, { 2, 1 } }),
            new RoomWallCase("Two-room corner #2b", WallType.TDark, Constants.Rotation90Neg, new int[,] { { 1, 2 }, { 0, 2 } }),
            new RoomWallCase("Two-room corner #3a", WallType.T, Vector3.zero, new int[,] { { 1, 0 }, { 2, 2 } }),
            new RoomWallCase("Two-room corner #3b", WallType.T, Vector3.zero, new int[,] { { 0, 1 }, { 2, 2 } }),
            new RoomWallCase("Two-room corner #4a", WallType.T, Constants.Rotation90, new int[,] { { 1, 2 }, { 1, 0 } }),
            new RoomWallCase("Two-room corner #4b", WallType.T, Constants.Rotation90, new int[,] { { 1, 0 }, { 1, 2 } }),

            new RoomWallCase("Three-room-unowned corner #1", WallType.Cross, Vector3.zero, new int[,] { { 1, 2 }, { 3, 0 } }),
            new RoomWallCase("Three-room-unowned corner #2", WallType.Cross, Constants.Rotation90, new int[,] { { 1, 2 }, { 0, 3 } }),
            new RoomWallCase("Three-room-unowned corner #3", WallType.Cross, Constants.Rotation90, new int[,] { { 1, 0 }, { 2, 3 } }),
            new RoomWallCase("Three-room-unowned corner #4", WallType.Cross, Vector3.zero, new int[,] { { 0, 1 }, { 2, 3 } }),

            new RoomWallCase("Three-room-owned corner #1", WallType.T, Vector3.zero, new int[,] { { 1, 2 }, { 3, 3 } }),
            new RoomWallCase("Three-room-owned corner #2", WallType.T, Constants.Rotation90Neg, new int[,] { { 1, 2 }, { 3, 2 } }),
            new RoomWallCase("Three-room-owned corner #3", WallType.T, Constants.Rotation180, new int[,] { { 1, 1 }, { 2, 3 } }),
            new RoomWallCase("Three-room-owned corner #4", WallType.T, Constants.Rotation90, new int[,] { { 1, 2 }, { 1, 3 } }),
        };
    }

    /// <summary>
    /// Stores the pattern array by reference, so changing the caller's array afterwards changes
    /// this case.
    /// </summary>
    public RoomWallCase(string name, WallType wallType, Vector3 rotation, int[,] group)
    {
        Name = name;
        Group = group;
        WallType = wallType;
        PrefabRotation = rotation;
    }

    /// <summary>
    /// Matches only on exact equality of all four labels. A window labelled {{2,2},{1,1}} does not
    /// match {{1,1},{2,2}}, so labels must be produced in the same first-seen order that
    /// MapGridMatrix uses.
    /// </summary>
    public bool DoesGroupMatchCase(int[,] group)
    {
        return group != null && group.Length == 4 && group[0, 0] == Group[0, 0] && group[0, 1] == Group[0, 1] && group[1, 0] == Group[1, 0] && group[1, 1] == Group[1, 1];
    }

    /// <summary>
    /// Writes the case name and its four labels to the Unity console as "row.column : label", two
    /// entries per line.
    /// </summary>
    public void PrintCase()
    {
        string s = Name + "\n";

        for (int i = 0; i < 2; i++)
        {
            for (int j = 0; j < 2; j++)
            {
                s += $"{i}.{j} : {Group[i, j]} ";
            }
            s += "\n";
        }

        Debug.Log(s);
    }

    /// <summary>
    /// Scans the table linearly and returns the first match. It returns null when the input is null
    /// or when no case matches. For example, all-empty {{0,0},{0,0}} and single-room {{1,1},{1,1}}
    /// windows have no case, so open floor and points inside a room get no piece.
    /// </summary>
    public static RoomWallCase GetWallCaseFromCellGroup(int[,] mappedGroup)
    {
        if (mappedGroup == null)
        {
            return null;
        }

        for (int i = 0; i < DefinedWallCases.Count; i++)
        {
            RoomWallCase check = DefinedWallCases[i];
            if (check != null && check.DoesGroupMatchCase(mappedGroup))
            {
                return check;
            }
        }

        return null;
    }

    /// <summary>
    /// Set by the static constructor and shared by every lookup.
    /// </summary>
    public static List<RoomWallCase> DefinedWallCases;

    public string Name;
    public int[,] Group;
    public WallType WallType;
    /// <summary>
    /// Euler angles in degrees, turned into a quaternion when the piece is placed.
    /// </summary>
    public Vector3 PrefabRotation;
}
