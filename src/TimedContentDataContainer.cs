using Newtonsoft.Json;

/// <summary>
/// Lists which props, with their variations, and which wall and floor paints a timed offer
/// contains, and answers membership checks by linear search. All arrays must be non-null when
/// checked, since a key missing from the JSON leaves them null and .Length would throw.
/// </summary>
public class TimedContentDataContainer
{

    [JsonProperty("props")]
    public PropType[] Props;

    [JsonProperty("prop_variations")]
    public int[] PropVariations;

    [JsonProperty("outer_walls")]
    public OuterWallPaintType[] OuterWalls;

    [JsonProperty("inner_walls")]
    public InnerWallPaintType[] InnerWalls;

    [JsonProperty("floors")]
    public FloorPaintType[] Floors;

    public bool IsPropContained(PropType propType, int variation)
    {
        // Props and PropVariations are parallel arrays matched by index, and the shorter one sets
        // the limit; with Props [A,B] and variations [0,2], (B,2) is found and (B,0) is not.
        for (int i = 0; i < Props.Length && i < PropVariations.Length; i++)
        {
            if (Props[i] == propType && PropVariations[i] == variation)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns true on the first match, so duplicate entries do not matter.
    /// </summary>
    public bool IsOuterWallContained(OuterWallPaintType OuterWallType)
    {
        for (int i = 0; i < OuterWalls.Length; i++)
        {
            if (OuterWalls[i] == OuterWallType)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsInnerWallContained(InnerWallPaintType InnerWallType)
    {
        for (int i = 0; i < InnerWalls.Length; i++)
        {
            if (InnerWalls[i] == InnerWallType)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsFloorContained(FloorPaintType FloorType)
    {
        for (int i = 0; i < Floors.Length; i++)
        {
            if (Floors[i] == FloorType)
            {
                return true;
            }
        }
        return false;
    }
}
