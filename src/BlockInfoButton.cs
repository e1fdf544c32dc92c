/*
 * World-space button over one region, shown while the region is not yet bought. Its label appears
 * only for regions that BlockManager reports as enabled. A click loads that region into
 * PurchaseBlockPanel before opening the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using WorldUI;

/// <summary>
/// Button for on top of a block
/// </summary>
public class BlockInfoButton : WorldUIButton
{
	public int RegionId;

	protected override float VisibilityUpdateInterval { get { return 0.25f; } }

	protected override void Init()
	{
		base.Init();

		// RegionId is read here, so it must be assigned before Init runs.
		gameObject.name = "Block region" + RegionId;
		var buttonComponent = GetComponentInChildren<Button>();
		if (buttonComponent != null)
		{
			buttonComponent.onClick.AddListener(OnClick);
		}
	}

	protected override string GetButtonLabel()
	{
		string label;
		if (BlockManager.Instance.IsRegionEnabled(RegionId))
		{
			label = LocalizationManager.GetText("BLOCK_PURCHASE_UI_EXPAND_BUTTON");
		}
		else
		{
			label = string.Empty;
		}
		return label;
	}

	public override bool GetButtonVisibility()
	{
		return base.GetButtonVisibility() && !BlockManager.Instance.IsRegionPurchased(RegionId);
	}

	private void OnClick()
	{
		PurchaseBlockPanel.Instance.Refresh(RegionId);
		PurchaseBlockPanel.Instance.ToggleVisibility(true);
	}
}
