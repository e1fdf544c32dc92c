/*
 * Holds a grid region's block ids, coin and blueprint prices and unlock level, and checks whether
 * a block belongs to it.
 */
using System.Collections.Generic;

public class GridRegionDefinition
{
	public int Id;

	public int CoinPrice;

	public int BlueprintPrice;

	public int UnlockLevel;

	public List<int> GridBlocks;

	public GridRegionDefinition(int[] gridBlocks, int coinPrice, int blueprintPrice, int unlockLevel)
	{
		CoinPrice = coinPrice;
		BlueprintPrice = blueprintPrice;
		UnlockLevel = unlockLevel;
		// Copying the array keeps later changes to the caller's array out of the region.
		GridBlocks = new List<int>((IEnumerable<int>)gridBlocks);
	}

	public bool DoesRegionContainBlock(int blockId)
	{
		for (int i = 0; i < GridBlocks.Count; i++)
		{
			if (GridBlocks[i] == blockId)
			{
				return true;
			}
		}
		return false;
	}
}
