using UnityEngine;

/// <summary>
/// Corner piece of two innerwalls. Native implementation in isometric hospital works this way.
/// </summary>
public class WallCorner : MonoPoolObject
{
    public WallType WallType;

    public MeshRenderer[] WallMeshes;

    public void Init(WallType wallType)
    {
        this.WallType = wallType;
        SetPaint(PaintShop.Instance.CurrentInnerWallPaint);
    }

    public void SetPaint(InnerWallPaintType paintType)
    {
        for (int i = 0; i < WallMeshes.Length; i++)
        {
            WallMeshes[i].material = PaintDefinition.GetInnerWallDefinition(paintType).GetMaterial();
        }
    }
}
