/*
 * Holds the player's owned paints for each surface (outer wall, inner wall, floor), the applied
 * paint for each surface and an optional preview for each, and pushes the chosen paint into the
 * scene. Init must run before the setters or buyers, since they read the owned sets, while the
 * IsOwned queries accept null sets. Applying a paint requires ownership and clears that surface's
 * preview. Previewing bypasses ownership and leaves the applied paint alone, so SetCurrentPaints
 * can restore the applied look. Scene updates are skipped while HossimSettings.IsTesting is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class PaintShop
{
    private static PaintShop instance = null;
    /// <summary>
    /// Created on first access, with null owned sets and Basic-or-default current paints until Init
    /// runs.
    /// </summary>
    public static PaintShop Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new PaintShop();
            }
            return instance;
        }
        private set
        {
            instance = value;
        }
    }

    public HashSet<OuterWallPaintType> OwnedOuterWallPaints;
    public HashSet<InnerWallPaintType> OwnedInnerWallPaints;
    public HashSet<FloorPaintType> OwnedFloorPaints;

    public OuterWallPaintType CurrentOuterWallPaint;
    public InnerWallPaintType CurrentInnerWallPaint;
    public FloorPaintType CurrentFloorPaint;

    /// <summary>
    /// None means no preview is active for that surface; the shop card's selection check relies on
    /// this.
    /// </summary>
    public OuterWallPaintType CurrentPreviewOuterWallPaint;
    public InnerWallPaintType CurrentPreviewInnerWallPaint;
    public FloorPaintType CurrentPreviewFloorPaint;
    
    /// <summary>
    /// Resets ownership to only the Basic paint of each surface and applies them, discarding any
    /// earlier purchases held in the sets.
    /// </summary>
    public void Init()
    {
        OwnedOuterWallPaints = new HashSet<OuterWallPaintType>();
        OwnedOuterWallPaints.Add(OuterWallPaintType.Basic);
        OwnedInnerWallPaints = new HashSet<InnerWallPaintType>();
        OwnedInnerWallPaints.Add(InnerWallPaintType.Basic);
        OwnedFloorPaints = new HashSet<FloorPaintType>();
        OwnedFloorPaints.Add(FloorPaintType.Basic);

        CurrentOuterWallPaint = OuterWallPaintType.Basic;
        CurrentInnerWallPaint = InnerWallPaintType.Basic;
        CurrentFloorPaint = FloorPaintType.Basic;

        SetOuterWallPaint(CurrentOuterWallPaint);
        SetInnerWallPaint(CurrentInnerWallPaint);
        SetFloorPaint(CurrentFloorPaint);
    }

    /// <summary>
    /// Reapplies the stored paints to the scene, which replaces whatever preview materials were
    /// showing.
    /// </summary>
    public void SetCurrentPaints()
    {
        SetOuterWallPaint(CurrentOuterWallPaint);
        SetInnerWallPaint(CurrentInnerWallPaint);
        SetFloorPaint(CurrentFloorPaint);
        CurrentPreviewFloorPaint = FloorPaintType.None;
        CurrentPreviewInnerWallPaint = InnerWallPaintType.None;
        CurrentPreviewOuterWallPaint = OuterWallPaintType.None;
    }

    public void SetOuterWallPaint(OuterWallPaintType paintType, bool preview = false)
    {
        // Unowned paints are ignored unless previewed; e.g. SetOuterWallPaint(Pink) before Pink is
        // bought changes nothing, while SetOuterWallPaint(Pink, true) shows it.
        if (!OwnedOuterWallPaints.Contains(paintType) && !preview)
        {
            return;
        }

        if (!preview)
        {
            CurrentOuterWallPaint = paintType;
            CurrentPreviewOuterWallPaint = OuterWallPaintType.None;
        }
        else
        {
            CurrentPreviewOuterWallPaint = paintType;
        }

        if (!HossimSettings.IsTesting)
        {
            // Preview and applied paint both replace the outer wall's material; only the stored
            // fields tell them apart.
            HospitalEnvironmentManager.Instance.OuterWall.GetComponent<MeshRenderer>().material = PaintDefinition.GetOuterWallDefinition(paintType).GetMaterial();
        }
    }

    public void SetFloorPaint(FloorPaintType paintType, bool preview = false)
    {
        if (!OwnedFloorPaints.Contains(paintType) && !preview)
        {
            return;
        }

        if (!preview)
        {
            CurrentFloorPaint = paintType;
            CurrentPreviewFloorPaint = FloorPaintType.None;
        }
        else
        {
            CurrentPreviewFloorPaint = paintType;
        }

        if (!HossimSettings.IsTesting)
        {
            HospitalEnvironmentManager.Instance.Floor.GetComponent<MeshRenderer>().material = PaintDefinition.GetFloorDefinition(paintType).GetMaterial();
        }
    }

    public void SetInnerWallPaint(InnerWallPaintType paintType, bool preview = false)
    {
        if (!OwnedInnerWallPaints.Contains(paintType) && !preview)
        {
            return;
        }

        if (!preview)
        {
            CurrentInnerWallPaint = paintType;
            CurrentPreviewInnerWallPaint = InnerWallPaintType.None;
        }
        else
        {
            CurrentPreviewInnerWallPaint = paintType;
        }

        // The testing flag returns early here because inner walls have no single renderer to skip
        // around.
        if (HossimSettings.IsTesting)
        {
            return;
        }

        // Every corner of every room is repainted, so all rooms always share one inner-wall paint.
        foreach (KeyValuePair<long, List<WallCorner>> pair in RoomWallManager.WallsPerRoom)
        {
            foreach(WallCorner wallCorner in pair.Value)
            {
                // Rooms may hold null corner entries; those are skipped rather than repainted.
                if (wallCorner == null)
                    continue;

                wallCorner.SetPaint(paintType);
            }
        }
    }

    /// <summary>
    /// Adding an already owned type leaves the HashSet unchanged. With setActive the paint is
    /// applied at once, which also clears any floor preview.
    /// </summary>
    public void BuyFloorPaint(FloorPaintType paintType, bool setActive = true)
    {
        OwnedFloorPaints.Add(paintType);

        if (setActive)
        {
            SetFloorPaint(paintType);
        }
    }

    public void BuyOuterWallPaint(OuterWallPaintType paintType, bool setActive = true)
    {
        OwnedOuterWallPaints.Add(paintType);

        if (setActive)
        {
            SetOuterWallPaint(paintType);
        }
    }

    public void BuyInnerWallPaint(InnerWallPaintType paintType, bool setActive = true)
    {
        OwnedInnerWallPaints.Add(paintType);

        if (setActive)
        {
            SetInnerWallPaint(paintType);
        }
    }

    public bool IsOuterWallPaintOwned(OuterWallPaintType paintType)
    {
        return OwnedOuterWallPaints != null && OwnedOuterWallPaints.Contains(paintType);
    }

    public bool IsInnerWallPaintOwned(InnerWallPaintType paintType)
    {
        return OwnedInnerWallPaints != null && OwnedInnerWallPaints.Contains(paintType);
    }

    public bool IsFloorPaintOwned(FloorPaintType paintType)
    {
        return OwnedFloorPaints != null && OwnedFloorPaints.Contains(paintType);
    }

    /// <summary>
    /// Unlocked from player level 4 upward; e.g. level 3 returns false and level 4 returns true.
    /// </summary>
    public bool IsPaintShopUnlocked()
    {
        return PlayerProfile.CurrentPlayer.Level >= 4;
    }
}
