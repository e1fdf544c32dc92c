/*
 * Holds the owned and current paints of each kind in a JSON-serializable form. Constructing it
 * from a PaintShop copies that shop's state. InitPaintShop writes the state back, turning the
 * lists into sets and reapplying each current paint through the shop's setters.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PaintShopContainer
{
    /// <summary>
    /// Used by Newtonsoft.Json, which then fills the fields using the JSON names below.
    /// </summary>
    [JsonConstructor]
    public PaintShopContainer() { }

    public PaintShopContainer(PaintShop instance)
    {
        // With no instance, every field keeps its default and the lists stay null.
        if (instance == null)
        {
            return;
        }

        SavePaintShop(instance);
    }

    private void SavePaintShop(PaintShop instance)
    {
        // ToList makes copies, so later changes to the shop's sets don't alter a container that
        // has already been built.
        OwnedOuterWallPaints = instance.OwnedOuterWallPaints.ToList();
        OwnedInnerWallPaints = instance.OwnedInnerWallPaints.ToList();
        OwnedFloorPaints = instance.OwnedFloorPaints.ToList();

        CurrentOuterWallPaint = instance.CurrentOuterWallPaint;
        CurrentInnerWallPaint = instance.CurrentInnerWallPaint;
        CurrentFloorPaint = instance.CurrentFloorPaint;
    }

    public void InitPaintShop(PaintShop instance)
    {

        // The HashSet constructor rejects a null collection, so each list must be present here.
        // Duplicate entries collapse into one.
        instance.OwnedOuterWallPaints = new HashSet<OuterWallPaintType>(OwnedOuterWallPaints);
        instance.OwnedInnerWallPaints = new HashSet<InnerWallPaintType>(OwnedInnerWallPaints);
        instance.OwnedFloorPaints = new HashSet<FloorPaintType>(OwnedFloorPaints);

        instance.CurrentOuterWallPaint = CurrentOuterWallPaint;
        instance.CurrentInnerWallPaint = CurrentInnerWallPaint;
        instance.CurrentFloorPaint = CurrentFloorPaint;

        // The fields are assigned first, then each setter is called with false.
        instance.SetOuterWallPaint(CurrentOuterWallPaint, false);
        instance.SetInnerWallPaint(CurrentInnerWallPaint, false);
        instance.SetFloorPaint(CurrentFloorPaint, false);
    }

    [JsonProperty("outer_wall_paints")]
    public List<OuterWallPaintType> OwnedOuterWallPaints;

    [JsonProperty("inner_wall_paints")]
    public List<InnerWallPaintType> OwnedInnerWallPaints;

    [JsonProperty("floor_paints")]
    public List<FloorPaintType> OwnedFloorPaints;


    [JsonProperty("current_outer")]
    public OuterWallPaintType CurrentOuterWallPaint;

    [JsonProperty("current_inner")]
    public InnerWallPaintType CurrentInnerWallPaint;

    [JsonProperty("current_floor")]
    public FloorPaintType CurrentFloorPaint;
}
