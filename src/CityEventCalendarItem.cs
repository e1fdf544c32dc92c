/*
 * One calendar row for a city event. It can be filled from either the raw JSON container or a
 * built CityEvent, and both Refresh overloads pass the dates, name, art type, id and current flag
 * to the same helpers. Dates become a range label and a "starts in" or remaining-time label. Rank
 * and score come from CityEventManager's static state, and the splash image comes from
 * ResourcesManager by art type and id.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CityEventCalendarItem : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI EventTimeLabel;

    [SerializeField] 
    private TextMeshProUGUI EventNameLabel; 

    [SerializeField]
    private Image EventSplashImage;

    [SerializeField]
    private TextMeshProUGUI PlayerScoreLabel;

    [SerializeField]
    private TextMeshProUGUI PlayerRankLabel;

    [SerializeField]
    private TextMeshProUGUI EventStartsInLabel;

    private bool isCurrent;

    public void Refresh(CityEventContainer anEvent, bool isCurrent)
    {
        this.isCurrent = isCurrent;
        RefreshEventTimeLabels(anEvent.StartDate,anEvent.EndDate);
        RefreshRankDisplay(isCurrent);
        RefreshName(anEvent.Name);
        RefreshImage(anEvent.EventArtType,anEvent.Id,isCurrent);
    }

    public void Refresh(CityEvent anEvent, bool isCurrent)
    {
        this.isCurrent = isCurrent;
        // Reads the dates from the event's timer, so the event must have one.
        RefreshEventTimeLabels(anEvent.EventTimer.StartTime,anEvent.EventTimer.EndTime);
        RefreshRankDisplay(isCurrent);
        RefreshName(anEvent.Title);
        RefreshImage(anEvent.EventArtType, anEvent.Id,isCurrent);
    }

    private void RefreshName(string name)
    {
        if (EventNameLabel != null)
        {
            EventNameLabel.text = name;
        }
    }

    private void RefreshImage(CityEventArtType artType, int artIndex, bool isCurrent)
    {
        if (EventSplashImage != null)
        {
            Sprite img = ResourcesManager.Instance.GetCityEventSplashImage(artType, artIndex);

            EventSplashImage.sprite = img;
        }
    }

    private void RefreshRankDisplay(bool showRank)
    {
        if (PlayerScoreLabel == null || PlayerRankLabel == null)
        {
            return;
        }

        // Rank and score are shown only for the current event. A registered player sees the score
        // and a rank; an unregistered player sees the unranked text with the score hidden. The
        // rank row is visible only while registration is possible.
        bool isRegistered = CityEventManager.IsParticipatingInEvent;
        bool canRegister = CityEventManager.CanRegisterForEvent;

        if (showRank)
        {
            string rankString = string.Empty;
            if (isRegistered)
            {
                if (CityEventManager.CurrentEventLeaderboard != null)
                {
                    // PlayerRank is zero-based, so 0 displays "1". With no leaderboard, the rank
                    // text stays empty.
                    rankString = (CityEventManager.CurrentEventLeaderboard.PlayerRank + 1).ToString();
                }
                PlayerScoreLabel.text = CityEventManager.CurrentEventScore.ToString();
                PlayerScoreLabel.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                rankString = LocalizationManager.GetText("UI_EVENTS_UNRANKED_TEXT");
                PlayerScoreLabel.transform.parent.gameObject.SetActive(false);
            }
            PlayerRankLabel.text = rankString;
            PlayerRankLabel.transform.parent.gameObject.SetActive(canRegister);
        }
        else
        {
            PlayerRankLabel.transform.parent.gameObject.SetActive(false);
            PlayerScoreLabel.transform.parent.gameObject.SetActive(false);
        }
    }

    public void ToggleVisibility(bool flag)
    {
        gameObject.SetActive(flag);
    }

    private void RefreshEventTimeLabels(DateTime start, DateTime end)
    {
        // Both countdowns are computed in seconds before either label is set.
        float totalTime = (float)TimeManager.GetSecondsUntil(end);
        string totalTimeString = StringUtil.GetTimeString(totalTime, true);

        float timeUntilStart = (float)TimeManager.GetSecondsUntil(start);
        string timeUntilStartString = StringUtil.GetTimeString(timeUntilStart, true);

        if (EventTimeLabel != null)
        {
            // Uses DateTime's default string form for both ends of the range.
            string label = string.Format("{0} - {1}", start, end);
            EventTimeLabel.text = label;
        }

        if (EventStartsInLabel != null)
        {
            string startsInString = string.Empty;
            // A start still in the future fills the localized "starts in" template. Once the event
            // has started, the label shows the time left until its end.
            if (start > TimeManager.Now)
            {
                string startsInTemplate = LocalizationManager.GetText("UI_EVENTS_STARTS_IN_TEXT");
                startsInString = string.Format(startsInTemplate, timeUntilStartString);
            }
            else
            {
                string startsInTemplate = LocalizationManager.GetText("UI_LEAGUES_REMAINING_TIME_TEXT");
                startsInString = startsInTemplate + " " + StringUtil.GetTimeString(totalTime,false);
            }
            EventStartsInLabel.text = startsInString;
        }
    }
}
