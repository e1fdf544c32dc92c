/*
 * Shop card that grants diamonds for watching a reward video instead of paying. A click requests a
 * DiamondReward video, and the diamonds are added only in the callback that runs once the video is
 * watched. FixedUpdate keeps the count and countdown labels current. Whenever video readiness
 * changes, it grays every child image and disables the button, or restores them. The card counts
 * as locked when no videos of this type remain available.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShopCardDiamondRewardVideo:ShopCard
{
	[SerializeField]
	TextMeshProUGUI WatchNowLabel;
	[SerializeField]
	TextMeshProUGUI RvAvailableLabel;
	[SerializeField]
	TextMeshProUGUI NextRvTimerLabel;

	/// <summary>
	/// Every Image under the card, collected in Start so RefreshCardImages can gray them together.
	/// </summary>
	Image[] images;

	/// <summary>
	/// The readiness last applied to the images. It starts true, matching the card's ungrayed
	/// initial state, so the images are grayed as soon as a video is found unready.
	/// </summary>
	bool lastDisplay = true;

	protected override void Start()
	{
		base.Start();
		images = GetComponentsInChildren<Image> ();
	}

	int GetDiamondRewardAmount()
	{
		return RewardVideoDefinition.RVDiamondRewardVideo;
	}

	protected override string GetName()
	{
		// The reward amount and an inline diamond icon form the name. For example, a reward of 5
		// gives "+5 " followed by the icon markup.
		string format = "+{0} " + UIUtil.GetInlineIcon(UIUtil.IconType.Diamond);
		return string.Format (format, GetDiamondRewardAmount ());
	}

	void RefreshLocalizedLabels()
	{
		if(WatchNowLabel != null)
		{
			string title = LocalizationManager.GetText("RV_WATCH_AD_TITLE_TEXT");
			// The localized title has a placeholder that receives the play-video icon.
			string text = string.Format(title, UIUtil.GetInlineIcon(UIUtil.IconType.PlayVideo));

			WatchNowLabel.text = text;
		}
	}

	public override void Refresh()
	{
		base.Refresh();

		RefreshLocalizedLabels();
	}

	protected override long GetPrice()
	{
		return 0;
	}

	protected override Sprite GetSprite ()
	{
		return ResourcesManager.Instance.GetDiamondPackageIcon (DiamondPackageType.DiamondVeryLarge);
	}

	protected override bool TryToPurchase()
	{
        MobusiImplementation.Instance.RequestRewardVideo(RewardVideoType.DiamondReward, () => { RewardVideoWatched(); });

		// Returns true as soon as the video is requested, so the success sound plays before it is
		// known whether the video was watched.
		return true;
	}

	protected override bool IsLocked()
	{
		int available = MobusiImplementation.Instance.GetAvailableRv (RewardVideoType.DiamondReward);
		// Zero or fewer available videos locks the card.
		return available <= 0;
	}

	void RewardVideoWatched()
	{
		// give player points, based on the rv type
		int diamondReward = GetDiamondRewardAmount();
		PlayerProfile.CurrentPlayer.PremiumMoney += diamondReward;

		// Particle effect!
		if(!HossimSettings.IsTesting)
		{
			if(VFXManager.Instance != null)
			{
				Vector3 spawnPos = CameraManager.Instance.GetScreenCenter();
				VFXManager.Instance.CreateClaimParticles(spawnPos,ClaimVFXType.Diamond, diamondReward, false);
			}

			if(UIController.Instance != null && UIController.Instance.ShopUIController != null)
			{
				UIController.Instance.ShopUIController.RefreshPremiumShop(0f);
			}
		}

		// The analytics event is sent in every mode, after the reward is added.
		AnalyticsManager.SendAlleTroRVEvent("Shop", "GemsReward", "Gems", diamondReward.ToString());
	}

	void FixedUpdate()
	{
		// Runs on every physics step, so the labels are rebuilt often, while the image change runs
		// only when readiness flips.
		RefreshChangingLabels();

		// check rv available
		bool display = MobusiImplementation.Instance.IsRewardVideoReady(RewardVideoType.DiamondReward);
		if(lastDisplay != display)
		{
			lastDisplay = display;
			RefreshCardImages(display);
		}
	}

	void RefreshChangingLabels()
	{
		int max = RewardVideoDefinition.GetMaxRVsOfType(RewardVideoType.DiamondReward);
 
		if (NextRvTimerLabel != null)
		{
			// The countdown shows only while fewer videos are available than the maximum. For
			// example, with max 3, 1 available shows it and 3 available hides it; a max of 0
			// always hides it.
			bool showTimer = max > 0 && MobusiImplementation.Instance.GetAvailableRv(RewardVideoType.DiamondReward) < max;
			// Activation is changed only when it differs, which avoids calling SetActive on every
			// step.
			if(NextRvTimerLabel.IsActive() != showTimer)
			{
				NextRvTimerLabel.gameObject.SetActive(showTimer);
			}

			if(showTimer)
			{
				string baseText = LocalizationManager.GetText("RV_NEXT_RV_TIME_TEXT");
				// The seconds until NextRvTime are formatted as a time string and placed into the
				// localized text's placeholder.
				string time = StringUtil.GetTimeString((float)TimeManager.GetSecondsUntil(MobusiImplementation.Instance.NextRvTime),false);
				baseText = string.Format(baseText, time);

				NextRvTimerLabel.text = baseText;
			}
		}

		if(RvAvailableLabel != null)
		{
			string amount = string.Empty;
			// With no maximum, the count label is cleared; otherwise it reads available/max, for
			// example "1/3".
			if(max > 0)
			{
				amount = string.Format("{0}/{1}", MobusiImplementation.Instance.GetAvailableRv(RewardVideoType.DiamondReward), max);
			}
			RvAvailableLabel.text = amount;
		}
	}

	void RefreshCardImages(bool available)
	{
		if(images == null)
		{
			return;
		}

		// An unready video grays every child image with the shared grayscale material and makes
		// the button non-interactive; a ready video restores both.
		Material material = available ? null : ResourcesManager.Instance.GrayscaleMat;

		for(int i = 0; i < images.Length; i++)
		{
			Image image = images[i];
			if(image != null)
			{
				image.material = material;
			}
		}

		var button = GetComponent<Button>();
		if(button != null)
		{
			button.interactable = available;
		}
	}
}
