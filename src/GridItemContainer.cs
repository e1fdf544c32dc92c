/*
 * Saves and restores a grid item's center cell and rotation as one "coords" array of x, y and
 * rotation. Before saving, the separate nullable grid_x, grid_y and rotation keys are nulled so
 * the Ignore setting leaves them out. After loading, UpdateLoadedContainer fills whichever form is
 * missing from the other.
 */
using Newtonsoft.Json;

public class GridItemContainer : HospitalItemContainer
{
    [JsonProperty("grid_x", NullValueHandling = NullValueHandling.Ignore)]
    public int? GridX;

    [JsonProperty("grid_y", NullValueHandling = NullValueHandling.Ignore)]
    public int? GridY;

    [JsonProperty("rotation", NullValueHandling = NullValueHandling.Ignore)]
    public int? Rotation;
    
    [JsonProperty("coords")]
    public int[] Coords;

    public GridItemContainer()
    {
    }

    public GridItemContainer(GridItem gridItem)
    {
        if (gridItem == null)
        {
            return;
        }

        GridX = null;
        GridY = null;
        Rotation = null;

        Coords = new int[3];

        Coords[0] = gridItem.CenterCell.GridX;
        Coords[1] = gridItem.CenterCell.GridY;
        Coords[2] = (int)gridItem.CurrentItemRotation;
    }

    public override void UpdateLoadedContainer()
    {
        base.UpdateLoadedContainer();

        // With no array, builds it from the separate keys and uses 0 for each absent one;
        // otherwise copies the array back, which needs at least three entries.
        if (Coords == null)
        {
            Coords = new int[3];
            Coords[0] = GridX ?? 0;
            Coords[1] = GridY ?? 0;
            Coords[2] = Rotation ?? 0;
        }
        else
        {
            GridX = Coords[0];
            GridY = Coords[1];
            Rotation = Coords[2];
        }
    }

    public override void PrepareContainerForSave()
    {
        base.PrepareContainerForSave();

        GridX = null;
        GridY = null;
        Rotation = null;
    }
}
