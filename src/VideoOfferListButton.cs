/*
 * Shows one rewarded video offer of a configured type in a list, with title and sender text that
 * varies by day, an icon, and a countdown bar until the next video. Refresh hides a disabled
 * ClaimAll offer entirely, and for every other case switches between the available and unavailable
 * panels. FixedUpdate keeps the countdown and the button's interactable state current on every
 * physics step.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class VideoOfferListButton : MonoBehaviour
{
    [SerializeField]
    private RewardVideoType    OfferType;

    [SerializeField]
    private TextMeshProUGUI[ ] OfferSenderLabels;

    [SerializeField]
    private TextMeshProUGUI[ ] OfferTitleLabels;

    [SerializeField]
    private Image              OfferIcon;

    [SerializeField]
    private GameObject         OfferAvailablePanel;

    [SerializeField]
    private GameObject         OfferUnavailablePanel;

    [SerializeField]
    private LoaderBar NextOfferTimer;

    private Button ObjectButton;
    /// <summary>
    /// Position among siblings; together with the day it seeds the text choice, so buttons at
    /// different positions get different seeds.
    /// </summary>
    private int offerIndex;

    /// <summary>
    /// Caches the list position and the first Button found on this object or its children.
    /// </summary>
    private void Start( )
    {
        offerIndex   = transform.GetSiblingIndex( );
        ObjectButton = GetComponentInChildren<Button>();
    }

    private void FixedUpdate( )
    {
        RefreshOfferTimer( );
    }

    public void Refresh()
    {
        // Only ClaimAll offers can be hidden, and only when ClaimAll videos are disabled in
        // RewardVideoDefinition.
        bool show = ShouldShowButton( );
        gameObject.SetActive( show );

        if( !show )
            return;

        // An offer counts as available while at least one video of its type remains.
        bool available = IsOfferAvailable( );
        ToggleActiveDisplayPanel( available );

        RefreshStrings( );
        RefreshIcon( );
    }

    private void ToggleActiveDisplayPanel( bool offerAvailable )
    {
        if( OfferAvailablePanel != null )
        {
            OfferAvailablePanel.SetActive( offerAvailable );
        }

        if( OfferUnavailablePanel != null )
        {
            OfferUnavailablePanel.SetActive( !offerAvailable );
        }
    }

    private bool ShouldShowButton( )
    {
        return OfferType != RewardVideoType.ClaimAll || RewardVideoDefinition.ClaimAllRVEnabled;
    }

    private bool IsOfferAvailable( )
    {
        int available = MobusiImplementation.Instance.GetAvailableRv( OfferType );
        int max       = RewardVideoDefinition.GetMaxRVsOfType( OfferType );
        return available > 0;
    }

    private void RefreshOfferTimer( )
    {
        bool isOfferAvailable = IsOfferAvailable( );

        // The button can be pressed only while a video of this type is available.
        if( ObjectButton != null )
            ObjectButton.interactable = isOfferAvailable;

        if( NextOfferTimer != null )
        {
            // The fill is the remaining seconds divided by 18000; for example, 4500 seconds left
            // gives 0.25 of the bar. NextRvTime is read the same way whatever OfferType is set, so
            // every button shows the same countdown.
            float countdown     = (float)TimeManager.GetSecondsUntil( MobusiImplementation.Instance.NextRvTime );
            float maxCountdown  = 18000f;
            float reloadPercent = countdown / maxCountdown;
            NextOfferTimer.ChangeBarFill( reloadPercent );
            string time = StringUtil.GetTimeString( countdown, true );
            NextOfferTimer.ChangeText( time );
        }
    }

    /// <summary>
    /// Picks the lists of localization keys tied to the offer type, draws one title and one sender
    /// key, and shows their localized text.
    /// </summary>
    private void RefreshStrings( )
    {
        List<string> samplesSender = null;
        List<string> sampleTitles  = null;
        switch( OfferType )
        {
            case RewardVideoType.BlueprintReward:
                samplesSender = LocalizationKeys.BlueprintOfferSenders;
                sampleTitles  = LocalizationKeys.BlueprintOfferTitles;
                break;

            case RewardVideoType.DiamondReward:
                samplesSender = LocalizationKeys.DiamondOfferSenders;
                sampleTitles  = LocalizationKeys.DiamondOfferTitles;
                break;

            case RewardVideoType.ClaimAll:
                samplesSender = LocalizationKeys.ClaimAllOfferSenders;
                sampleTitles  = LocalizationKeys.ClaimAllOfferTitles;
                break;

            case RewardVideoType.MedicineOffer:
                samplesSender = LocalizationKeys.CuresOfferSenders;
                sampleTitles  = LocalizationKeys.CuresOfferTitles;
                break;
        }

        // The seed is the sibling index plus the day of the month, so the pick stays the same
        // across refreshes within a day and changes on the next day. For example, the third button
        // on the 14th uses seed 2 + 14 = 16.
        var rng    = new System.Random (offerIndex + TimeManager.Now.Day);
        var title  = sampleTitles.Choose (rng);
        // The title is drawn before the sender from the same generator, so swapping these two
        // lines would change which texts a given seed produces.
        var sender = samplesSender.Choose (rng);
        RefreshOfferTitle (LocalizationManager.GetText (title));
        RefreshOfferSender (LocalizationManager.GetText(sender));
    }
    private void RefreshOfferTitle(string title)
    {
        // Every label in the array gets the same text; a missing array is skipped.
        if (OfferTitleLabels != null)
        {
            for( int i = 0; i < OfferTitleLabels.Length; i++ )
            {
                OfferTitleLabels[i].text = title;
            }
        }
    }

    private void RefreshOfferSender(string sender)
    {
        if( OfferSenderLabels != null )
        {
            for( int i = 0; i < OfferSenderLabels.Length; i++ )
            {
                OfferSenderLabels[i].text = sender;
            }
        }
    }

    private void RefreshIcon( )
    {
        if( OfferIcon != null )
        {
            Sprite sprite = GetOfferIcon();

            OfferIcon.sprite = sprite;
        }
    }

    /// <summary>
    /// Offer types other than the four listed get no icon.
    /// </summary>
    private Sprite GetOfferIcon( )
    {
        switch( OfferType )
        {
            case RewardVideoType.BlueprintReward:
                return WarehouseItemDefinition.GetItemSprite( WarehouseItemType.Misc_Blueprint );

            case RewardVideoType.DiamondReward:
                return ResourcesManager.Instance.DiamondSprite;

            case RewardVideoType.ClaimAll:
                return ResourcesManager.Instance.CoinSprite;

            case RewardVideoType.MedicineOffer:
                return ResourcesManager.Instance.CapsuleSprite;
        }
        return null;
    }
}
