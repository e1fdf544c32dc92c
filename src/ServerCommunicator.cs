/*
 * The game's one door to its server. It holds the ways of talking to the server that
 * ServerSettings names (HTTP first, then WebSocket), walks to the next one when the login screen
 * times out, and builds one request message for each thing the game asks of the server. The
 * answers come back through ServerResponseHandler.
 */
using System.Collections.Generic;
using UnityEngine;

public class ServerCommunicator
{
    private static ServerCommunicator instance;

    public static ServerCommunicator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerCommunicator();
            }
            return instance;
        }
    }

    private List<ServerCommMethod> commMethods;
    private int currentCommMethod;

    public ServerCommunicator()
    {
        InitCommMethods();
    }

    #region Comm methods

    /// <summary>
    /// Rebuilds the comm methods from ServerSettings and starts again with the first one.
    /// </summary>
    public void InitCommMethods()
    {
        if (commMethods != null)
        {
            for (int i = 0; i < commMethods.Count; i++)
            {
                commMethods[i].CloseConnection();
            }
        }

        commMethods = new List<ServerCommMethod>();
        commMethods.Add(new HttpCommMethod(ServerSettings.GetHttpUrl(), "Http"));
        commMethods.Add(new WebSocketCommMethod(ServerSettings.GetWsUrl(), "WebSocket"));
        currentCommMethod = 0;
    }

    /// <summary>
    /// Called as each login starts: the comm methods are built again, so the login reaches the
    /// server that the address setting names now.
    /// </summary>
    public void SetDefaultCommMethod()
    {
        InitCommMethods();
        GetCurrentCommMethod().ResetConnection();
    }

    /// <summary>
    /// Moves to the next comm method; the last one stays current once reached.
    /// </summary>
    public void NextCommMethod()
    {
        if (AreCommMethodsExhausted())
        {
            return;
        }

        GetCurrentCommMethod().CloseConnection();
        currentCommMethod++;
        GetCurrentCommMethod().ResetConnection();
        CrashManager.LogCrashlytics("Switched server comm method to " + GetCurrentCommString());
    }

    public bool AreCommMethodsExhausted()
    {
        return commMethods == null || currentCommMethod >= commMethods.Count - 1;
    }

    public string GetCurrentCommString()
    {
        ServerCommMethod method = GetCurrentCommMethod();
        return method != null ? method.GetName() : "None";
    }

    private ServerCommMethod GetCurrentCommMethod()
    {
        if (commMethods == null || commMethods.Count == 0)
        {
            return null;
        }
        return commMethods[Mathf.Clamp(currentCommMethod, 0, commMethods.Count - 1)];
    }

    public void EstablishConnection()
    {
        ServerCommMethod method = GetCurrentCommMethod();
        if (method != null)
        {
            method.EstablishConnection();
        }
    }

    public void CloseConnection()
    {
        ServerCommMethod method = GetCurrentCommMethod();
        if (method != null)
        {
            method.CloseConnection();
        }
    }

    public bool GetCommState()
    {
        ServerCommMethod method = GetCurrentCommMethod();
        return method != null && method.GetCommState();
    }

    /// <summary>
    /// Told by a comm method when its connection opens or closes. An opening while the login
    /// screen waits for the server goes on to the login request.
    /// </summary>
    public void CommunicationChange(bool flag)
    {
        CrashManager.LogCrashlytics("Server communication changed: " + flag);
        LoginUIController login = LoginUIController.Instance;
        if (login == null || LoginController.HospitalRetrieved)
        {
            return;
        }

        if (flag)
        {
            if (login.AttemptingToConnect)
            {
                login.CommunicationEstablished();
            }
        }
        else
        {
            login.FailedToConnect();
        }
    }

    private void Send(ServerMessageType type, object data = null)
    {
        ServerCommMethod method = GetCurrentCommMethod();
        if (method == null)
        {
            return;
        }
        method.SendRequest(new ServerRequestMessage(type, data));
    }

    #endregion

    #region Session

    /// <summary>
    /// Sends the login. removeOtherSessions asks the server to replace another live session of
    /// this player; attachLocalSave sends the local save along, so a server that does not know
    /// this device yet can take over the progress made offline.
    /// </summary>
    public void RequestLogin(bool removeOtherSessions, bool attachLocalSave)
    {
        string facebookId = FacebookManager.IsFacebookLoggedIn() ? FacebookManager.GetFacebookId() : null;
        string googleId = PlayGamesManager.IsSignedIn() ? PlayGamesManager.GetGoogleID() : null;

        LoginRequestData data = new LoginRequestData(ServerSettings.GetDeviceId(), facebookId, googleId, removeOtherSessions);

        if (attachLocalSave && LoginController.DoesLocalSaveExist() && LoginController.VerifyLocalSave())
        {
            data.Hospital = LoginController.GetLocalSavedHospital();
            data.Player = LoginController.GetLocalSavedPlayer();
            long now = TimeManager.DateTimeToUnixTimeStamp(System.DateTime.UtcNow);
            data.LocalTimeAway = LoginController.GetLocalTimeSpentAway(now);
        }

        Send(ServerMessageType.Login, data);
    }

    public void RequestPing()
    {
        Send(ServerMessageType.Ping);
    }

    public void RequestRefreshSession()
    {
        Send(ServerMessageType.RefreshSession);
    }

    public void RequestAutosave(HospitalContainer hospital, PlayerContainer player, HospitalAnalyticsContainer lifetimeStats, int beauty)
    {
        Send(ServerMessageType.Autosave, new AutosaveRequestData(hospital, lifetimeStats, player, beauty));
    }

    public void RequestGetServerMessages()
    {
        Send(ServerMessageType.GetServerMessages);
    }

    public void RequestNameChange(string name)
    {
        Send(ServerMessageType.ChangeName, new Dictionary<string, object> { { "name", name } });
    }

    public void RequestLinkGoogle()
    {
        Send(ServerMessageType.LinkGoogle, new Dictionary<string, object> { { "google_id", PlayGamesManager.GetGoogleID() } });
    }

    public void RequestLinkFacebook(string facebookId)
    {
        Send(ServerMessageType.LinkFacebook, new Dictionary<string, object> { { "facebook_id", facebookId } });
    }

    public void RequestClaimGift(int giftId)
    {
        Send(ServerMessageType.ClaimGift, new Dictionary<string, object> { { "id", giftId } });
    }

    public void RequestAbSettings()
    {
        Send(ServerMessageType.GetGroupSettings);
    }

    #endregion

    #region Shop and content

    public void RequestSaleInfo()
    {
        Send(ServerMessageType.GetSaleInfo);
    }

    public void RequestTimedContentInfo()
    {
        Send(ServerMessageType.GetTimedContent);
    }

    #endregion

    #region Leagues, leaderboards and neighbours

    public void RequestGetLeagueGroup()
    {
        Send(ServerMessageType.GetLeagueGroup);
    }

    public void RequestGetLeaderboard()
    {
        Send(ServerMessageType.GetLeaderboard);
    }

    public void RequestGetCityNeighbours()
    {
        Send(ServerMessageType.GetCityNeighbours);
    }

    public void RequestGetNeighbour(string playerId, string facebookId)
    {
        Send(ServerMessageType.GetNeighbour, new GetNeighbourRequestData(playerId, facebookId));
    }

    #endregion

    #region City events

    public void RequestCurrentEventData()
    {
        Send(ServerMessageType.GetCurrentEventData);
    }

    public void RequestGetEventLeaderboard()
    {
        Send(ServerMessageType.GetEventLeaderboard);
    }

    public void RequestRegisterEventParticipant()
    {
        Send(ServerMessageType.RegisterEventParticipant);
    }

    public void RequestSaveEventScore(int score, int[] goalScores)
    {
        Send(ServerMessageType.SaveEventScore, new Dictionary<string, object> { { "score", score }, { "goal_scores", goalScores } });
    }

    #endregion
}
