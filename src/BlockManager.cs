/*
 * Keeps every grid block of the hospital, groups the blocks into regions through the current grid
 * definition, and handles buying regions. A region counts as bought once any of its blocks is
 * open. Buying checks player level, blueprints and coins, takes payment, then opens every block of
 * the region and updates construction objects. Region data comes from GridManager, so the static
 * lookups return -1, null or 0 when no grid definition is loaded. openedBlocks is a cache that
 * only GridBlockOpened rebuilds, and GetOpenedRegionsCount reads from it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using AlleTro.Analytics;

public class BlockManager
{
	static BlockManager instance = null;

	public List<GridBlock> GridBlocks;
	/// <summary>
	/// Cache of open blocks. Opening blocks through ToggleRegionOpen does not update it; only
	/// GridBlockOpened does.
	/// </summary>
	private List<GridBlock> openedBlocks;

	public BlockManager()
	{
		
	}

	public static BlockManager Instance
	{
		get
		{
			// Created on first access with empty lists. Assigning null through the setter makes
			// the next access build a fresh instance.
			if (instance == null)
			{
				instance = new BlockManager();
				instance.Init();
			}

			return instance;
		}
		set
		{
			instance = value;
		}
	}

	public List<GridBlock> GetOpenedBlocks()
	{
		return openedBlocks;
	}

	public static int GridRegionsCount
	{
		get
		{
			if (GridManager.Instance.CurrentGridDefinition != null)
			{
				return GridManager.Instance.CurrentGridDefinition.GetRegionsCount();
			}

			return 0;
		}
	}

	public int GetOpenedRegionsCount()
	{
		List<int> regionIds = new List<int>();
		List<GridBlock> openedBlocks = GetOpenedBlocks();
		// Counts distinct region ids, so several open blocks in one region count once. Blocks with
		// no region all share -1 and together count as one region.
		for (int blockIndex = 0; blockIndex < openedBlocks.Count; blockIndex++)
		{
			int blockRegionId = GetBlockRegionIdForBlockId(openedBlocks[blockIndex].BlockId);
			if (!regionIds.Contains(blockRegionId))
			{
				regionIds.Add(blockRegionId);
			}
		}
		return regionIds.Count;
	}

	/// <summary>
	/// Returns the region of a specific block
	/// </summary>
	public static int GetBlockRegionIdForBlockId(int blockId)
	{
		if (GridManager.Instance.CurrentGridDefinition != null)
		{
			GridRegionDefinition region = GridManager.Instance.CurrentGridDefinition.GetRegionContainingBlock(blockId);
			if (region != null)
			{
				return region.Id;
			}
		}
		return -1;
	}

	/// <summary>
	/// Returns the block ids of the region containing a specific block
	/// </summary>
	public static List<int> GetBlockRegionByBlockId(int blockId)
	{
		if (GridManager.Instance.CurrentGridDefinition != null)
		{
			GridRegionDefinition region = GridManager.Instance.CurrentGridDefinition.GetRegionContainingBlock(blockId);
			if (region != null)
			{
				return region.GridBlocks;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns a region from a region id
	/// </summary>
	public static GridRegionDefinition GetBlockRegionById(int regionId)
	{
		if (GridManager.Instance.CurrentGridDefinition != null)
		{
			GridRegionDefinition regionDefinition = GridManager.Instance.CurrentGridDefinition.GetRegionById(regionId);
			if (regionDefinition != null)
			{
				return regionDefinition;
			}
		}
		return null;
	}

	public void Init()
	{
		GridBlocks = new List<GridBlock> ();
		openedBlocks = new List<GridBlock>();
	}

	public void NewBlock(int id, int minX, int minY, int maxX, int maxY)
	{
		// The list is recreated if missing. Ids are not checked, so after adding an id twice,
		// GetBlockById returns the first one.
		if (GridBlocks == null)
		{
			GridBlocks = new List<GridBlock> ();
		}

		GridBlock newBlock = new GridBlock (id, minX, minY, maxX, maxY);
		GridBlocks.Add (newBlock);
	}

	public GridBlock GetBlockById(int id)
	{
		for (int i = 0; i < GridBlocks.Count; i++)
		{
			if (GridBlocks [i].BlockId == id)
			{
				return GridBlocks [i];
			}
		}

		return null;
	}

	public int GetBlockPrice()
	{
		// The price grows linearly with the blocks opened beyond the starting set. For example,
		// with 2 starting blocks, 5 open blocks, BlockPrice 1000 and multiplier 0.5, the price is
		// 1000 + (int)(3 * 0.5 * 1000) = 2500. With fewer open blocks than starting ones the count
		// goes negative, and Mathf.Max holds the price at BlockPrice.
		int startingBlockCount = HossimSettings.StartingBlocks.Length;
		int baseBlockCount = GridBlocks.FindAll(block => block.IsOpen).Count;
		int openBlocksCount = baseBlockCount - startingBlockCount;

		int priceIncreaseAmount = HossimSettings.BlockPrice;
		int nextBlockPrice = priceIncreaseAmount + (int)(openBlocksCount * HossimSettings.BlockPriceMultiplier * priceIncreaseAmount);

		return Mathf.Max (nextBlockPrice, HossimSettings.BlockPrice);
	}

	/// <summary>
	/// Returns true if the region is purchased and enabled
	/// </summary>
	public bool IsRegionPurchasable(int regionId)
	{
		return IsRegionPurchased(regionId) && IsRegionEnabled(regionId);
	}

	/// <summary>
	/// Returns true if any block belonging to a region is open, or if the region is unknown.
	/// </summary>
	public bool IsRegionPurchased(int regionId)
	{
		GridRegionDefinition regionDefinition = GetBlockRegionById(regionId);
		// Unknown region ids report true, which also keeps the block button hidden for them.
		if (regionDefinition == null)
		{
			return true;
		}
		List<int> regionBlocks = regionDefinition.GridBlocks;
		for (int regionBlockIndex = 0; regionBlockIndex < regionBlocks.Count; regionBlockIndex++)
		{
			GridBlock blockToCheck = GetBlockById(regionBlocks[regionBlockIndex]);
			if (blockToCheck != null && blockToCheck.IsOpen)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true if the region can be offered to the player
	/// </summary>
	public bool IsRegionEnabled(int regionId)
	{
		// Only ids below 5 are enabled, e.g. 4 is true and 5 is false; negative ids also pass.
		return regionId < 5;
	}

	/// <summary>
	/// Returns a list of blocks belonging to a specific region.
	/// </summary>
	public List<GridBlock> GetBlocksInRegion(int regionId)
	{
		List<GridBlock> blocksInRegion = new List<GridBlock>();

		for (int blockIndex = 0; blockIndex < GridBlocks.Count; blockIndex++)
		{
			GridBlock block = GridBlocks[blockIndex];
			// Matches on each block's own BlockRegion field, not on the grid definition's region
			// lists that the other region methods use.
			if (block.BlockRegion == regionId)
			{
				blocksInRegion.Add(block);
			}
		}

		return blocksInRegion;
	}

	public bool CanPurchaseBlockRegion(int regionId)
	{
		bool isLevelUnlocked = IsBlockRegionLevelUnlocked(regionId);
		return isLevelUnlocked && CanAffordBlockRegion(regionId);
	}

	public bool IsBlockRegionLevelUnlocked(int regionId)
	{
		int requiredPlayerLevel = GetBlockRegionUnlockLevel(regionId);
		return PlayerProfile.CurrentPlayer.Level >= requiredPlayerLevel;
	}

	public bool CanAffordBlockRegion(int regionId)
	{
		// Blueprints are checked before coins; an unknown region costs 0 of both.
		int blueprintPrice = GetBlockBlueprintsPrice(regionId);
		int stocks = Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Misc_Blueprint);
		if (stocks < blueprintPrice)
		{
			return false;
		}

		int price = GetBlockRegionPrice(regionId);
		return PlayerProfile.CurrentPlayer.CanPay(price, Currency.Regular);
	}

	public bool PurchaseBlockRegion(int regionId, bool payCost)
	{
		// Returns false only when the level is locked and the region is also not enabled; passing
		// either check lets the purchase continue.
		if (!IsBlockRegionLevelUnlocked(regionId) && !IsRegionEnabled(regionId))
		{
			return false;
		}

		if (payCost && !CanAffordBlockRegion(regionId))
		{
			return false;
		}

		// With payCost false, nothing is charged or reported, and the region opens straight away.
		if (payCost)
		{
			int price = GetBlockRegionPrice(regionId);
			// Coins are taken before blueprints, so a failed coin payment returns with the
			// blueprint stock untouched.
			if (!PlayerProfile.CurrentPlayer.Pay(price, Currency.Regular))
			{
				return false;
			}

			int blueprintCost = Instance.GetBlockBlueprintsPrice(regionId);
			Warehouse.PlayerWarehouse.RemoveItem(WarehouseItemType.Misc_Blueprint, blueprintCost);

			var itemParams = EventDefinitions.GetWarehouseItemParams(
				new Dictionary<WarehouseItemType, int>() { { WarehouseItemType.Misc_Blueprint, blueprintCost } });

			// The analytics event combines the spent blueprints and coins into one balance-change
			// record.
			var parameters = itemParams.Concat(EventDefinitions.GetMoneyParams(price));
			var purchaseData = EventDefinitions.CreatePurchaseParams("Construction", "BlockPurchase", string.Empty, parameters.ToArray());
			AnalyticsManager.SendAlleTroBalanceChangeEvent(purchaseData);
		}

		// Construction objects are updated from the new open state, but the openedBlocks cache is
		// not rebuilt here.
		ToggleRegionOpen(regionId, true);
		HospitalEnvironmentManager.Instance.UpdateBlockRegionConstructionObjects();
		AchievementsManager.Instance.AddProgress(AchievementType.ExpandHospital, 0);
		return true;
	}

	public void ToggleRegionOpen(int regionId, bool open)
	{
		GridRegionDefinition regionDefinition = GetBlockRegionById(regionId);
		if (regionDefinition == null)
		{
			return;
		}

		List<int> regionBlocks = regionDefinition.GridBlocks;
		for (int regionBlockIndex = 0; regionBlockIndex < regionBlocks.Count; regionBlockIndex++)
		{
			GridBlock blockToChange = GetBlockById(regionBlocks[regionBlockIndex]);
			if (blockToChange != null)
			{
				// Blocks listed in the region but missing from GridBlocks are skipped.
				blockToChange.IsOpen = open;
			}
		}
	}

	public int GetBlockRegionPrice(int regionId)
	{
		GridRegionDefinition regionDefinition = GetBlockRegionById(regionId);
		return regionDefinition != null ? regionDefinition.CoinPrice : 0;
	}

	public int GetBlockBlueprintsPrice(int regionId)
	{
		GridRegionDefinition regionDefinition = GetBlockRegionById(regionId);
		return regionDefinition != null ? regionDefinition.BlueprintPrice : 0;
	}

	public int GetBlockRegionUnlockLevel(int regionId)
	{
		GridRegionDefinition regionDefinition = GetBlockRegionById(regionId);
		return regionDefinition != null ? regionDefinition.UnlockLevel : 0;
	}

	public void GridBlockOpened(GridBlock openedBlock)
	{
		if (openedBlock == null)
		{
			return;
		}

		// The argument serves only as a null guard; the cache is rebuilt from every open block in
		// GridBlocks.
		openedBlocks.Clear();
		for (var i = 0; i < GridBlocks.Count; i++)
		{
			if (GridBlocks[i] != null && GridBlocks[i].IsOpen)
			{
				openedBlocks.Add(GridBlocks[i]);
			}
		}
	}

	public GridBlock SnapToBlock(Vector3 point, bool mustBeInBlock = true)
	{
		// Picks the open block whose center is nearest the point. Blocks 100000 or more units away
		// are never chosen, and null is returned when nothing qualifies. With mustBeInBlock false,
		// the point may lie outside every block.
		float minDistance = 100000.0f;
		GridBlock closestBlock = null;

		for(int i = 0; i < GridBlocks.Count; i++)
		{
			if (!mustBeInBlock || GridBlocks[i].IsPointInBlock(point))
			{
				if (GridBlocks[i].IsOpen)
				{
					float blockDistance = (GridBlocks[i].BlockCenter - point).magnitude;

					if (blockDistance < minDistance)
					{
						minDistance = blockDistance;
						closestBlock = GridBlocks[i];
					}
				}
			}
		}

		return closestBlock;
	}

	public void ResetBlocks()
	{
		for(int i = 0; i < GridBlocks.Count; i++)
		{
			// Only the flags change; attached block objects are not told.
			GridBlocks [i].IsOpen = false;
		}
	}

	public void AttachBlockObject(GridBlock block)
	{
		// Testing mode gets a dummy object and skips SetOpen. Otherwise the prefab is
		// instantiated, named by block id, parented under GridParent when present, and then Init
		// and SetOpen match it to the block.
		if (HossimSettings.IsTesting)
		{
			block.BlockGameObject = new GridBlockObjectDummy ();
			block.BlockGameObject.Init (block);
		} 
		else 
		{
			GameObject blockObject = GameObject.Instantiate (ResourcesManager.Instance.BlockObjectPrefab) as GameObject;
			block.BlockGameObject = blockObject.GetComponent<GridBlockObject>();
			blockObject.name = "Block #" + block.BlockId;
			if (GameController.Instance != null && GameController.Instance.GridParent != null)
			{
				blockObject.transform.parent = GameController.Instance.GridParent.transform;
			}
			block.BlockGameObject.Init (block);
			block.BlockGameObject.SetOpen(block.IsOpen);
		}
	}
}
