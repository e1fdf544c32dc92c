/*
 * Scene-side view of a GridBlock. Awake finds a child collider, Init scales it to the block's
 * size, UpdateModelPosition moves the whole object, and SetOpen shows the collider only while the
 * block is open. Wall and corridor toggles do nothing here.
 */
using UnityEngine;

public class GridBlockObject : MonoBehaviour, IGridBlockObject {

    public GridBlock Block;

    public GameObject ModelParent;
    public Collider BlockCollider;

    // Use this for initialization
    void Awake ()
    {
        // Init and SetOpen read this collider and skip their work if none was found.
        BlockCollider = this.GetComponentInChildren<Collider>();
    }

    public void Init(GridBlock block)
    {
        this.Block = block;

        if (Block != null)
        {
            Vector2 blockSize = GridManager.Instance.CurrentGridDefinition.GetBlockSize(Block.BlockId);
            if (BlockCollider != null)
                BlockCollider.transform.localScale = new Vector3(blockSize.x, 1, blockSize.y);
        }
    }

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

	public void UpdateModelPosition(Vector3 position)
	{
		if(HossimSettings.ShouldLowerCells)
		{
			// A global offset is added after the block has chosen its y.
			position += HossimSettings.CellLowerOffset;
		}

		this.transform.position = position;
	}

    public void SetOpen(bool open)
    {
        if (BlockCollider != null)
            this.BlockCollider.gameObject.SetActive(open);
    }
    
    public bool ShouldShowGrassModel()
    {
        return Block != null;
    }

    #region IGridBlockObject Implementation

    public Vector3 GetObjectPosition()
    {
        // Reports the model's position, which can differ from this object's own transform.
        return this.ModelParent.transform.position;
    }

    public GameObject GetModel()
    {
        return ModelParent;
    }

    public void ToggleWall(ItemRotation wallPosition, bool flag)
    {
    }

    public void ToggleCorridor(ItemRotation wallPosition, bool flag)
    {
    }

    #endregion
}
