/*
 * Scene component that swings a few random trees at a slightly randomized interval, and shows or
 * hides a construction model for each grid region depending on whether its blocks are open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HospitalEnvironmentManager : MonoBehaviour
{
	private static HospitalEnvironmentManager instance;
	public const int treesPerActivateInterval = 5;
	private float lastActivate;
	private int activateInterval;

	[SerializeField]
	private List<GameObject> RegionConstructionModels;

	public GameObject OuterWall;

	[Header("Tree Options")]
	public int interval = 10;
	private TreeAnimation[] trees;
	public GameObject Floor;

	public static HospitalEnvironmentManager Instance{ 
		get{
			if (instance == null) {
				instance = FindObjectOfType<HospitalEnvironmentManager> () as HospitalEnvironmentManager;
			}
			return instance;
		}
	}

	void Awake()
	{
		// Trees are gathered once at startup, so TreeAnimation objects created later are never
		// swung.
		trees = FindObjectsOfType<TreeAnimation> ();
	}

	void Update()
	{
		// Both values start at zero, so the first frame triggers a burst. The integer Random.Range
		// excludes its upper bound, so with interval 10 the next wait is 8 to 11 seconds.
		if (Time.time - lastActivate >= activateInterval) {
			StartCoroutine (ActivateRandomTrees ());
			lastActivate = Time.time;
			activateInterval = Random.Range (interval - 2, interval + 2);
		}
	}

	public void UpdateEnvironment()
	{
		UpdateBlockRegionConstructionObjects ();
	}

	public void UpdateBlockRegionConstructionObjects()
	{
		if (RegionConstructionModels == null) {
			return;
		}

		for (int regionIndex = 0; regionIndex < RegionConstructionModels.Count; regionIndex++) {
			List<GridBlock> regionBlocks = BlockManager.Instance.GetBlocksInRegion (regionIndex);

			//if all blocks in this region are open, disable the construction environment
			if (!regionBlocks.IsEmpty ()) {
				// The first block stands for the whole region, and the model shows while that
				// block is closed; regions with no blocks leave their model untouched.
				var blockIsOpen = regionBlocks [0].IsOpen;

				if (RegionConstructionModels [regionIndex] != null) {
					//place in array will always be the same as the region code (see BlockManager.blocksInRegion)
					RegionConstructionModels [regionIndex].SetActive (!blockIsOpen);
				}
			}
		}
	}

	IEnumerator ActivateRandomTrees()
	{
		if (trees.Length == 0) {
			yield break;
		}

		// Five picks 0.1 s apart; the same tree can be picked more than once.
		for (int i = 0; i < treesPerActivateInterval; i++) {
			int randomIndex = Random.Range (0, trees.Length);
			trees [randomIndex].Swing ();
			yield return new WaitForSeconds (0.1f);
		}

	}

}
