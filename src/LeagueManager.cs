/*
 * Keeps the player's league state in a lazily created singleton. InitFromServerData loads the
 * league list, finds the current league by id and works out whether a new-league alert is due.
 * RequestOwnGroupData either reuses group standings cached for five minutes or asks the server for
 * them; OwnGroupDataArrived stores the result, renumbers the ranks, copies promotion and
 * relegation counts onto CurrentLeague and pushes the players to the league panel. The bonus
 * getters give other systems the current league's multipliers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeagueManager
{
    public bool LeagueGroupDataFetched
    {
        get;
        private set;
    }

    /// <summary>
    /// Created on first access; nothing else assigns the instance.
    /// </summary>
    public static LeagueManager Instance {
        get {
            if (instance == null) {
                instance = new LeagueManager();
            }
            return instance;
        }
    }

    public League CurrentLeague;

    public int CurrentLeagueIndex;

    public DateTime LeagueEndTime;

    public GetLeagueResponseData CurrentLeagueGroup;

    public List<LeagueContainer> AllLeagues;

    public bool AreLeaguesLocked;

    public int MinLeaguePlayerLevel;

    private DateTime nextFetchLeagueTime;

    public bool ShouldShowNewLeagueAlert;

    private static LeagueManager instance;
    private const float waitBetweenFetch = 300f; // 5 minutes

    public bool CanPlayerAccessLeagues()
    {
        // Both conditions are needed: leagues must be unlocked server-side and the player's level
        // must reach the server-given minimum.
        return (!AreLeaguesLocked && PlayerProfile.CurrentPlayer.Level >= MinLeaguePlayerLevel);
    }

    public void Clear()
    {
        CurrentLeague = null;
        CurrentLeagueIndex = 0;
        ShouldShowNewLeagueAlert = false;
        LeagueGroupDataFetched = false;

        if (CurrentLeagueGroup != null)
        {
            CurrentLeagueGroup = null;
        }
        if (AllLeagues != null)
        {
            // AllLeagues holds the same list object that InitFromServerData received, so clearing
            // it here also empties the list inside that login data.
            AllLeagues.Clear();
        }
    }

    public void InitFromServerData(LeagueLoginData leaguesData)
    {
        if (leaguesData == null)
        {
            return;
        }
        LeagueEndTime = TimeManager.UnixTimeStampToDateTime(leaguesData.LeagueEndTimestamp);
        AllLeagues = leaguesData.AllLeagues;
        LeagueContainer currentLeague = null;
        if (AllLeagues != null)
        {
            // Finds the current league by id and records its position, which list rows later
            // compare against; if no id matches, currentLeague stays null and CurrentLeagueIndex
            // keeps its earlier value.
            for (int i = 0; i < AllLeagues.Count; i++)
            {
                if (AllLeagues[i].LeagueId == leaguesData.CurrentLeagueId)
                {
                    currentLeague = AllLeagues[i];
                    CurrentLeagueIndex = i;
                    break;
                }
            }
        }
        CurrentLeague = new League(currentLeague);
        AreLeaguesLocked = leaguesData.AreLeaguesLocked;
        MinLeaguePlayerLevel = leaguesData.MinLeaguesLevel;
        // Must run after the end time is read, since the end timestamp is what marks a league
        // period.
        InitLeagueUpdateAlert(leaguesData.LeagueEndTimestamp);
    }

    private void InitLeagueUpdateAlert(long nextUpdate)
    {
        long currentLastUpdate = PlayerPrefsManager.GetLastLeagueUpdateTime();
        // A different end timestamp means a new period started since the last stored one: stored
        // 1000 and server 2000 shows the alert and stores 2000, so the next login with 2000 shows
        // none.
        if (currentLastUpdate != nextUpdate)
        {
            ShouldShowNewLeagueAlert = true;
        }
        else
        {
            ShouldShowNewLeagueAlert = false;
        }
        PlayerPrefsManager.SetLastLeagueUpdateTime(nextUpdate);
    }

    public void RequestOwnGroupData()
    {
        // In debug local play a generated group is built once and delivered directly, with no
        // server request.
        if (HossimSettings.IsDebug && GameStateManager.LocalPlay && !LeagueGroupDataFetched)
        {
            CreateDummyData();
            OwnGroupDataArrived(CurrentLeagueGroup);
            nextFetchLeagueTime = TimeManager.Now.AddSeconds(waitBetweenFetch);
            return;
        }
        // Cached data is reused only after a reply has arrived and within the five-minute window;
        // before the first reply every call sends a new request.
        if (LeagueGroupDataFetched && TimeManager.Now < nextFetchLeagueTime)
        {
            OwnGroupDataArrived(CurrentLeagueGroup);
        }
        else
        {
            ServerCommunicator.Instance.RequestGetLeagueGroup();
            // The window starts when the request is sent, not when its reply arrives.
            nextFetchLeagueTime = TimeManager.Now.AddSeconds(waitBetweenFetch);
        }
    }

    public void OwnGroupDataArrived(GetLeagueResponseData leagueData)
    {
        // CurrentLeague must already be set, by InitFromServerData or the debug path, because the
        // promotion counts are written onto it.
        LeagueGroupDataFetched = true;
        CurrentLeagueGroup = leagueData;

        for (int i = 0; i < CurrentLeagueGroup.GroupPlayers.Count; i++)
        {
            if (CurrentLeagueGroup != null && CurrentLeagueGroup.GroupPlayers[i] != null)
            {
                CurrentLeagueGroup.GroupPlayers[i].Rank = i; // fix rank since BE returns rank but expected to be listIndex
            }
        }
        CurrentLeague.PromotedPlayers = leagueData.PromotedPlayers;
        CurrentLeague.RelegatedPlayers = leagueData.RelegatedPlayers;
        // Outside the game scene the data is only stored, and the league panel is not touched.
        if (SceneController.IsCurrentSceneGame())
        {
            UIController.Instance.LeaguePanel.OwnLeagueGroupDataArrived(CurrentLeagueGroup.GroupPlayers);
        }
    }

    /// <summary>
    /// These getters return 0 when there is no current league or it has no bonuses.
    /// </summary>
    public float GetMoneyStorageBonus()
    {
        if (CurrentLeague != null && CurrentLeague.LeagueBonuses != null)
        {
            return CurrentLeague.LeagueBonuses.MoneyStorageBonus;
        }
        return 0;
    }

    public float GetPatientTreatmentHappinessBonus()
    {
        if (CurrentLeague != null && CurrentLeague.LeagueBonuses != null)
        {
            return CurrentLeague.LeagueBonuses.PatientHappinessBonus;
        }
        return 0;
    }

    public float GetLeagueStaffStaminaBonus()
    {
        if (CurrentLeague != null && CurrentLeague.LeagueBonuses != null)
        {
            return CurrentLeague.LeagueBonuses.StaffEnergyBonus;
        }
        return 0;
    }

    private void CreateDummyData()
    {
        if (!HossimSettings.IsDebug || !GameStateManager.LocalPlay)
        {
            return;
        }
        // Builds 30 players scored (30 - i) * 15, so index 0 has 450 and index 29 has 15; index
        // 20, scored 150, becomes the local player.
        GetLeagueResponseData ownGroupData = new GetLeagueResponseData();
        ownGroupData.GroupPlayers = new List<LeaderboardPlayerContainer>();
        int totalPlayerCount = 30;
        for (int i = 0; i < totalPlayerCount; i++)
        {
            LeaderboardPlayerContainer player = new LeaderboardPlayerContainer();
            player.Name = String.Format("Player {0}", i);
            player.Level = PlayerProfile.CurrentPlayer.Level;
            player.Rank = i;
            player.Score = (totalPlayerCount - i) * 15;

            if (i == 20) {
                player.IsOwnPlayer = true;
                player.PlayerId = PlayerProfile.CurrentPlayer.Id;
                player.Name = PlayerProfile.CurrentPlayer.Name;
            }
            ownGroupData.GroupPlayers.Add(player);
        }
        ownGroupData.RelegatedPlayers = 10;
        ownGroupData.PromotedPlayers = 5;
        CurrentLeagueGroup = ownGroupData;

        AllLeagues = new List<LeagueContainer>();
        int totalLeagueCount = 6;
        // Leagues are added from id 6 down to 0, with bonuses scaling by id; the league with id 4
        // becomes current.
        for (int i = totalLeagueCount; i >= 0 ; i--)
        {
            LeagueContainer tempLeague = new LeagueContainer();
            tempLeague.Name = String.Format("League {0}", i);
            tempLeague.GroupStandingRewards = new List<GiftBoxType> {GiftBoxType.Epic, GiftBoxType.Super, GiftBoxType.Super, GiftBoxType.Basic, GiftBoxType.Basic};
            tempLeague.PromotedPlayers = 2;
            tempLeague.RelegatedPlayers = 5;
            tempLeague.LeagueBonuses = new LeagueBonusesContainer(i * 0.05f, i * 0.05f, (float)i, 1);
            tempLeague.LeagueId = i;
            AllLeagues.Add(tempLeague);
            if (i == 4)
            {
                CurrentLeague = new League(tempLeague);
                CurrentLeagueIndex = AllLeagues.Count - 1;
            }
        }
        LeagueEndTime = TimeManager.Now.AddDays(1);
    }
}
