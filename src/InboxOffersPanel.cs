/*
 * Manages the offers area of the inbox. It shows one video offer panel at a time by tab index and
 * refreshes the list buttons found under it. After a video is watched, it refreshes the claim-all,
 * medicine and blueprint panels and then resets to the first tab. Child references are gathered
 * once in Start, so later calls depend on it having run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using DoozyUI;
using DG.Tweening;

public class InboxOffersPanel : MonoBehaviour
{
	[SerializeField]
	private GameObject[] VideoOfferPanels;

	[SerializeField]
	private TabButtonGroupController OfferTabGroup;

	private BlueprintStoreUIPanel BlueprintStorePanel = default;

	private ClaimAllVideoPanel ClaimAllPanel = default;

	private MedicineOfferVideoPanel MedicineOfferPanel = default;

	private List<VideoOfferListButton> OfferListButtons = null;

	// Start is called before the first frame update
	void Start()
	{
		// GetComponentInChildren searches this object and its active children. A missing child
		// leaves the field null, which the null checks below allow for.
		ClaimAllPanel = GetComponentInChildren<ClaimAllVideoPanel>();
		MedicineOfferPanel = GetComponentInChildren<MedicineOfferVideoPanel>();
		BlueprintStorePanel = GetComponentInChildren<BlueprintStoreUIPanel>();
		OfferListButtons = new List<VideoOfferListButton>();
		OfferListButtons.AddRange(GetComponentsInChildren<VideoOfferListButton>());
	}

	/// <summary>
	/// OfferListButtons is created in Start, so Refresh must not run before Start.
	/// </summary>
	public void Refresh()
	{
		RefreshOfferTabButtons();
	}

	private void RefreshOfferTabButtons()
	{
		for (int i = 0; i < OfferListButtons.Count; i++)
		{
			OfferListButtons[i].Refresh();
		}
	}

    public void VideoOfferTabClicked(int tabIndex)
    {
        for (int i = 0; i < VideoOfferPanels.Length; i++)
        {
            // Only the panel whose index equals tabIndex stays active. An index outside the array
            // hides every panel.
            VideoOfferPanels[i].SetActive(i == tabIndex);
        }
    }

    public void VideoOfferWatched()
    {
        if(ClaimAllPanel != null)
        {
            ClaimAllPanel.Refresh();
        }

        if(MedicineOfferPanel != null)
        {
			MedicineOfferPanel.Refresh(0);
        }
        if(BlueprintStorePanel != null)
        {
            BlueprintStorePanel.Refresh();
        }

        Refresh();
        // Returning to tab 0 keeps the shown panel and the tab group highlight in step after the
        // refreshes.
        SelectFirstOfferPanel();
    }

	public void SelectFirstOfferPanel()
	{
		VideoOfferTabClicked(0);
		if(OfferTabGroup != null)
		{
			OfferTabGroup.TabButtonClicked(0);
		}

		if(BlueprintStorePanel != null)
		{
			BlueprintStorePanel.Refresh();
		}
	}

}
