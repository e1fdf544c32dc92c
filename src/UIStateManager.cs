/*
 * Holds one process-wide UI display mode shared through static access.
 */
using UnityEngine;

public class UIStateManager
{
    private static UIDisplayMode displayMode;

    public static UIDisplayMode DisplayMode
    {
        get { return displayMode; }
        set { displayMode = value; }
    }
}
