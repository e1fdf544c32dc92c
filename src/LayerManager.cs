/*
 * A central list of the layer names the project uses, with one getter per name that resolves it
 * through LayerMask.NameToLayer.
 */
using UnityEngine;

public class LayerManager
{
    public static string GridLayerName = "Grid";
    public static string ClickableLayerName = "Clickable";
    public static string DraggableLayerName = "Draggable";
    public static string RaycastPlaneLayerName = "Plane";
    public static string InactiveLayerName = "Inactive";
    public static string EmptyLayerName = "EmptyLayer";
    public static string UILayerName = "UI";
    public static string WorldUIName = "World UI";

    public static LayerMask GetLayer(string layerName)
    {
        // NameToLayer returns the layer's index, or -1 if no layer has that name. Converting that
        // int to LayerMask stores the index itself, not a 1 << index bit mask.
        return LayerMask.NameToLayer(layerName);
    }

    public static LayerMask GetInactiveObjectsLayer()
    {
        return GetLayer(InactiveLayerName);
    }

    public static LayerMask GetDraggableObjectsLayer()
    {
        return GetLayer(DraggableLayerName);
    }

    public static LayerMask GetClickableObjectsLayer()
    {
        return GetLayer(ClickableLayerName);
    }

    public static LayerMask GetRaycastPlaneObjectsLayer()
    {
        return GetLayer(RaycastPlaneLayerName);
    }

    public static LayerMask GetGridObjectsLayer()
    {
        return GetLayer(GridLayerName);
    }

    public static LayerMask GetEmptyLayerObjectsLayer()
    {
        return GetLayer(EmptyLayerName);
    }

    public static LayerMask GetUIObjectsLayer()
    {
        return GetLayer(UILayerName);
    }

    public static LayerMask GetWorldUIObjectsLayer()
    {
        return GetLayer(WorldUIName);
    }
}
