/*
 * Holds a fixed block-based layout: each block's lower-left corner, its size and the region that
 * groups it, plus pathways and an entrance point. The static constructor builds two instances once
 * from the hardcoded tables, a main layout and a small testing layout. GetCurrentGridDefinition
 * picks between them through the UsingTestingGrid flag. Each construction stamps region ids from
 * their dictionary keys and derives the overall grid size from the farthest block edges, and the
 * lookup methods then read these tables by block or region id.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridDefinition
{
    private static GridDefinition mainGridDefinition;
    private static GridDefinition testingGridDefinition;

    /// <summary>
    /// Read on every GetCurrentGridDefinition call, so changing it switches all later callers
    /// between the two prebuilt layouts; neither layout is rebuilt.
    /// </summary>
    public static bool UsingTestingGrid = false;

    public int GridWidth;
    public int GridHeight;

    /// <summary>
    /// Keyed by block id; every key here must also be in BlockSizes, or CalculateGridSize throws on
    /// the missing lookup.
    /// </summary>
    public Dictionary<int, Vector2> BlockLowerLeftCoords;
    public Dictionary<int, Vector2> BlockSizes;
    /// <summary>
    /// Keyed by region id; the constructor copies each key into that region's Id, changing the
    /// region objects passed in.
    /// </summary>
    public Dictionary<int, GridRegionDefinition> BlockRegions;

    public List<PathwayDefinition> Pathways;
    public Vector2 HospitalEntranceCoords;

    public GridDefinition(Dictionary<int, Vector2> blockLowerLeftCoords, Dictionary<int, Vector2> blockSizes,
        Dictionary<int, GridRegionDefinition> blockRegions, List<PathwayDefinition> pathways, Vector2 entranceOffset)
    {
        BlockLowerLeftCoords = blockLowerLeftCoords;
        BlockSizes = blockSizes;
        BlockRegions = blockRegions;
        Pathways = pathways;
        HospitalEntranceCoords = entranceOffset;

        // BlockRegions is enumerated here without a null check, so a null region table throws
        // during construction, although the lookup methods below return null or zero for it.
        InitRegionIds();

        CalculateGridSize();
    }

    public static GridDefinition GetCurrentGridDefinition()
    {
        if (UsingTestingGrid)
        {
            return testingGridDefinition;
        }

        return mainGridDefinition;
    }

    /// <summary>
    /// Returns region id 0 in both layouts, the region holding the single block 8 in the main grid
    /// or block 1 in the testing grid.
    /// </summary>
    public int GetInitiallyOpenedRegion()
    {
        return 0;
    }

    /// <summary>
    /// Takes the largest right edge (x plus width) and top edge (y plus height) over all blocks,
    /// truncated to int, and adds 15 to each. In the main grid, block 19 gives 74+3=77 and block 23
    /// gives 49+5=54, so the grid is 92 by 69. In the testing grid, block 2 gives 150 by 150, so
    /// 165 by 165. With no blocks, both stay -1 and each side becomes 14.
    /// </summary>
    private void CalculateGridSize()
    {
        var maxX = -1;
        var maxY = -1;

        foreach (var kvp in BlockLowerLeftCoords)
        {
            var lowerLeft = kvp.Value;
            var size = BlockSizes[kvp.Key];

            var xValue = (int)(lowerLeft.x + size.x);
            var yValue = (int)(lowerLeft.y + size.y);

            if (xValue > maxX)
            {
                maxX = xValue;
            }

            if (yValue > maxY)
            {
                maxY = yValue;
            }
        }

        GridWidth = maxX + 15;
        GridHeight = maxY + 15;
    }

    private void InitRegionIds()
    {
        foreach (var kvp in BlockRegions)
        {
            var regionId = kvp.Key;
            var regionDefinition = kvp.Value;

            regionDefinition.Id = regionId;
        }
    }

    public Vector2 GetBlockSize(int blockId)
    {
        return BlockSizes[blockId];
    }

    /// <summary>
    /// Unlike GetBlockSize, which throws for an unknown id, this returns Vector2.left, (-1, 0), a
    /// position outside every block.
    /// </summary>
    public Vector2 GetBlockLowerLeft(int blockId)
    {
        if (BlockLowerLeftCoords.ContainsKey(blockId))
        {
            return BlockLowerLeftCoords[blockId];
        }
        
        return Vector2.left;
    }

    /// <summary>
    /// Returns the first region, in dictionary enumeration order, whose DoesRegionContainBlock
    /// accepts the id, or null when none does or there is no region table.
    /// </summary>
    public GridRegionDefinition GetRegionContainingBlock(int blockId)
    {
        if (BlockRegions == null)
        {
            return null;
        }

        foreach (var regionDefinition in BlockRegions.Values)
        {
            if (regionDefinition.DoesRegionContainBlock(blockId))
            {
                return regionDefinition;
            }
        }

        return null;
    }

    public GridRegionDefinition GetRegionById(int regionId)
    {
        if (BlockRegions != null && BlockRegions.ContainsKey(regionId))
        {
            return BlockRegions[regionId];
        }

        return null;
    }

    public int GetRegionsCount()
    {
        if (BlockRegions != null)
        {
            return BlockRegions.Count;
        }

        return 0;
    }

    #region Hardcoded blocks definitions

    private static Dictionary<int, Vector2> mainGridBlockLowerLeftCoords = new Dictionary<int, Vector2>()
    {
        {1, new Vector2(21, 0)},
        {2, new Vector2(31, 0)},
        {3, new Vector2(41, 0)},
        {4, new Vector2(41, 6)},
        {5, new Vector2(31, 11)},
        {6, new Vector2(36, 11)},
        {7, new Vector2(41, 11)},
        {8, new Vector2(5, 14)},
        
        {9, new Vector2(44, 19)},
        {12, new Vector2(44, 29)},
        {15, new Vector2(44, 39)},
        
        {10, new Vector2(26, 34)},
        {11, new Vector2(31, 29)},
        {13, new Vector2(14, 39)},
        {14, new Vector2(26, 39)},
        
        {16, new Vector2(53, 0)},
        {17, new Vector2(51, 2)},
        {18, new Vector2(53, 14)},
        
        {19, new Vector2(74, 25)},
        {20, new Vector2(62, 28)},
        {21, new Vector2(64, 34)},
        {22, new Vector2(62, 46)},
        {23, new Vector2(70, 49)},
    };

    private static Dictionary<int, Vector2> mainGridBlockSizes = new Dictionary<int, Vector2>()
    {
        {1, new Vector2(10, 11)},
        {2, new Vector2(10, 11)},
        {3, new Vector2(7, 6)},
        {4, new Vector2(7, 5)},
        {7, new Vector2(7, 5)},
        {5, new Vector2(5, 5)},
        {6, new Vector2(5, 5)},
        {8, new Vector2(18, 22)},

        {10, new Vector2(5, 5)},
        {11, new Vector2(10, 10)},
        {13, new Vector2(12, 11)},
        {14, new Vector2(15, 11)},
        
        {9, new Vector2(15, 10)},
        {12, new Vector2(15, 10)},
        {15, new Vector2(15, 10)},

        {16, new Vector2(16, 2)},
        {17, new Vector2(20, 12)},
        {18, new Vector2(16, 2)},
        
        {19, new Vector2(3, 3)},
        {20, new Vector2(15, 6)},
        {21, new Vector2(13, 12)},
        {22, new Vector2(15, 3)},
        {23, new Vector2(7, 5)},
    };

    private static readonly Dictionary<int, GridRegionDefinition> mainGridBlockRegions = new Dictionary<int, GridRegionDefinition>()
    {
        {0, new GridRegionDefinition(new int[]{8}, 0, 0, 0)},
        {1, new GridRegionDefinition(new int[]
            {1, 2, 3, 4, 5, 6, 7}, 10000, 12, 9)},
        {2, new GridRegionDefinition(new int[]{10, 11, 13, 14}, 70000, 22, 15)},
        {3, new GridRegionDefinition(new int[]{9, 12, 15}, 400000, 42, 21)},
        {4, new GridRegionDefinition(new int[]{16, 17, 18}, 650000, 60, 27)},
        {5, new GridRegionDefinition(new int[]{19, 20, 21, 22, 23}, 900000, 85, 37)},
    };

    private static Dictionary<int, Vector2> testingGridLowerLeftCoords = new Dictionary<int, Vector2>()
    {
        {1, new Vector2(0, 0)},
        {2, new Vector2(100, 100)},
    };

    private static Dictionary<int, Vector2> testingGridBlockSizes = new Dictionary<int, Vector2>()
    {
        {1, new Vector2(100, 100)},
        {2, new Vector2(50, 50)},
    };

    private static readonly Dictionary<int, GridRegionDefinition> testingGridBlockRegions =
        new Dictionary<int, GridRegionDefinition>()
        {
            {0, new GridRegionDefinition(new int[]{1}, 0, 0, 0)},
            {1, new GridRegionDefinition(new int[]{2}, 0, 0, 0)},
        };

    #endregion

    /// <summary>
    /// Static field initializers run before this body in declaration order, so the block and region
    /// tables already exist here. The testing layout gets null pathways and a zero entrance.
    /// </summary>
    static GridDefinition()
    {
        mainGridDefinition = new GridDefinition(mainGridBlockLowerLeftCoords, mainGridBlockSizes, 
            mainGridBlockRegions, PathwayDefinition.MainGridPathways, 
            new Vector2(1, 25));

        testingGridDefinition = new GridDefinition(testingGridLowerLeftCoords, testingGridBlockSizes, 
            testingGridBlockRegions, null, Vector2.zero);
    }
}
