/*
 * Other players as the server knows them: the global leaderboard, the city neighbours shown in
 * the local leaderboard, and a visit to another player's hospital. A visit keeps a snapshot of
 * the own hospital, loads the neighbour's one, and the return puts the snapshot back.
 */
using System.Collections.Generic;
using UnityEngine;

public class NeighbourRequestManager
{
    private static NeighbourRequestManager instance;

    public static NeighbourRequestManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NeighbourRequestManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// The players of the own city, as the server last sent them.
    /// </summary>
    public List<PlayerContainer> CityNeighbours = new List<PlayerContainer>();

    /// <summary>
    /// Name of the player whose hospital is being fetched or visited; null at home.
    /// </summary>
    public string RequestedPlayerName;

    /// <summary>
    /// Set while coming back from a visit, so the UI reopens the city screen once home.
    /// </summary>
    public bool ReturningFromNeighbour;

    private HospitalContainer ownHospital;

    public void RequestLeaderboard()
    {
        if (GameStateManager.LocalPlay)
        {
            LeaderboardDataArrived(null);
            return;
        }

        ServerCommunicator.Instance.RequestGetLeaderboard();
        ServerCommunicator.Instance.RequestGetCityNeighbours();
    }

    public void LeaderboardDataArrived(GetLeaderboardResponseData data)
    {
        GlobalLeaderboardList leaderboardList = UIController.Instance.CityUIController.GlobalLeaderboard.GlobalLeaderboard;
        if (leaderboardList != null)
        {
            leaderboardList.LeaderboardDataArrived(data);
        }
    }

    public void CityNeighboursArrived(List<PlayerContainer> neighbours)
    {
        CityNeighbours = new List<PlayerContainer>();
        if (neighbours == null)
        {
            return;
        }

        string ownId = PlayerProfile.CurrentPlayer.Id;
        for (int i = 0; i < neighbours.Count; i++)
        {
            if (neighbours[i] != null && neighbours[i].PlayerId != ownId)
            {
                CityNeighbours.Add(neighbours[i]);
            }
        }
    }

    public void RequestFetchNeighbour(string playerId, string facebookId, string playerName)
    {
        if (GameStateManager.LocalPlay || GameStateManager.IsLoadingSavingHospital)
        {
            return;
        }
        if (string.IsNullOrEmpty(playerId) && string.IsNullOrEmpty(facebookId))
        {
            return;
        }

        RequestedPlayerName = playerName;
        ServerCommunicator.Instance.RequestGetNeighbour(playerId, facebookId);
    }

    public void NeighbourDataArrived(bool success, GetNeighbourResponseData data)
    {
        GameLoopController gameLoop = GameLoopController.Instance;

        if (!success || data == null || data.HospitalContainer == null || gameLoop == null || GameStateManager.IsLoadingSavingHospital)
        {
            RequestedPlayerName = null;
            if (UIController.Instance != null)
            {
                UIController.Instance.ShowInfoMessage(LocalizationManager.GetText("INFOMESSAGES_ERROR_VISITING_TEXT"));
            }
            return;
        }

        // The own hospital is saved and kept before the first visit; going from one neighbour to
        // another keeps the snapshot taken at home.
        if (!GameStateManager.IsVisitingHospital)
        {
            gameLoop.AutoSaveGame();
            ownHospital = HospitalContainer.CompleteHospitalToContainer();
        }

        gameLoop.VisitHospital(data.HospitalContainer);
    }

    public void RequestReturnToHospital()
    {
        GameLoopController gameLoop = GameLoopController.Instance;
        if (!GameStateManager.IsVisitingHospital || gameLoop == null || GameStateManager.IsLoadingSavingHospital)
        {
            return;
        }

        RequestedPlayerName = null;
        ReturningFromNeighbour = true;

        if (ownHospital != null)
        {
            Hospital.RememberHospitalContainer(ownHospital);
        }
        else
        {
            Hospital.RememberHospitalContainer(LoginController.GetLocalSavedHospital());
        }
        ownHospital = null;

        gameLoop.ReturnToOwnHospital();
    }
}
