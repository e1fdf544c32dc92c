/*
 * Hands each server answer to the part of the game that waits for it: the login screen, the game
 * loop (ping, session), leagues, city events, leaderboards and neighbours, the name dialog, the
 * sale, timed content, inbox messages and the A/B settings. Answers that arrive with no readable
 * text are dropped, as are answers whose receiver is not in the current scene.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Every branch below forwards to a receiver that another part of the game owns, so the handler
/// keeps no state of its own.
/// </summary>
public class ServerResponseHandler
{
    /// <summary>
    /// Stays null until Instance is first read.
    /// </summary>
    private static ServerResponseHandler instance;

    /// <summary>
    /// Builds the handler on first read and gives every later caller that same object.
    /// </summary>
    public static ServerResponseHandler Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerResponseHandler();
            }
            return instance;
        }
    }

    /// <summary>
    /// A null response, such as one GetResponse could not read, is ignored. A failed answer is
    /// logged but still dispatched, because the ping, session, name, link, neighbour and
    /// registration handlers pass the failure on to their receivers.
    /// </summary>
    public void HandleResponse(ServerResponseMessage response)
    {
        if (response == null)
        {
            return;
        }

        if (!response.Success)
        {
            CrashManager.LogCrashlytics(string.Format("Server answered {0} with an error: {1}", response.MessageType, response.Error));
        }

        // Types with no case here reach the default branch and get only the error log above.
        switch (response.MessageType)
        {
            case ServerMessageType.Login:
                HandleLogin(response);
                break;
            case ServerMessageType.Ping:
                HandlePing(response);
                break;
            case ServerMessageType.RefreshSession:
                HandleRefreshSession(response);
                break;
            case ServerMessageType.GetServerMessages:
                HandleServerMessages(response);
                break;
            case ServerMessageType.GetLeagueGroup:
                HandleLeagueGroup(response);
                break;
            case ServerMessageType.ChangeName:
                HandleNameChange(response);
                break;
            case ServerMessageType.GetSaleInfo:
                HandleSaleInfo(response);
                break;
            case ServerMessageType.GetTimedContent:
                HandleTimedContent(response);
                break;
            case ServerMessageType.LinkGoogle:
                HandleLink(response, "INFOMESSAGES_SUCCESSFULLY_LINKED_GOOGLE_TEXT", "INFOMESSAGES_HOSPITAL_ALREADYLINKED_GOOGLE_TEXT", "INFOMESSAGES_ERROR_LINKING_GOOGLE_TEXT");
                break;
            case ServerMessageType.LinkFacebook:
                HandleLink(response, "INFOMESSAGES_SUCCESSFULLY_LINKED_TEXT", "INFOMESSAGES_HOSPITAL_ALREADYLINKED_TEXT", "INFOMESSAGES_ERROR_LINKING_TEXT");
                break;
            case ServerMessageType.GetEventLeaderboard:
                // Leaderboard data is forwarded only on success, so a failed request makes no call
                // at all.
                if (response.Success)
                {
                    CityEventManager.LeaderboardDataArrived(response.GetData<GetLeaderboardResponseData>());
                }
                break;
            case ServerMessageType.RegisterEventParticipant:
                HandleEventRegistration(response);
                break;
            case ServerMessageType.GetCurrentEventData:
                HandleCurrentEventData(response);
                break;
            case ServerMessageType.GetLeaderboard:
                if (response.Success)
                {
                    NeighbourRequestManager.Instance.LeaderboardDataArrived(response.GetData<GetLeaderboardResponseData>());
                }
                break;
            case ServerMessageType.GetCityNeighbours:
                if (response.Success)
                {
                    NeighbourRequestManager.Instance.CityNeighboursArrived(response.GetData<List<PlayerContainer>>());
                }
                break;
            case ServerMessageType.GetNeighbour:
                // Unlike the other neighbour cases, this one forwards failures too. The data is
                // null when the answer carries none.
                NeighbourRequestManager.Instance.NeighbourDataArrived(response.Success, response.GetData<GetNeighbourResponseData>());
                break;
            case ServerMessageType.GetGroupSettings:
                if (response.Success)
                {
                    // The A/B settings are forwarded only on success.
                    AbGroupTestingManager.SettingsArrived(response.GetData<GroupSettingsResponseData>());
                }
                break;
            default:
                // Autosave, event score and gift claims need nothing back beyond the error log.
                break;
        }
    }

    /// <summary>
    /// The checks run in a fixed order: no data, maintenance, required update, then active session.
    /// Each one stops before any game state is touched, so only a clean answer resets and loads the
    /// hospital.
    /// </summary>
    private void HandleLogin(ServerResponseMessage response)
    {
        LoginUIController login = LoginUIController.Instance;

        // The login screen resends the login every few seconds, so only the first answer loads.
        if (login == null || LoginController.HospitalRetrieved || LoginController.IsGameLoadInProgress)
        {
            return;
        }

        // A failed answer is treated the same as one without data, so every server error ends in
        // FailedToRegister.
        LoginResponseData data = response.Success ? response.GetData<LoginResponseData>() : null;
        if (data == null)
        {
            login.FailedToRegister();
            return;
        }

        if (data.IsMaintenance)
        {
            login.ServerMaintenance();
            return;
        }

        if (data.ShouldUpdateGame)
        {
            login.GameShouldUpdate();
            return;
        }

        if (data.ActiveSessionExists)
        {
            login.ActiveSessionExists();
            return;
        }

        CrashManager.LogCrashlytics("Login response arrived");

        // Start from no hospital and no player, as local play does, then load what won the sync.
        Hospital.DataContainer = null;
        PlayerProfile.CurrentPlayer = null;
        GameStateManager.LocalPlay = false;

        // This runs only after the hospital, the player and the local play flag have been reset.
        LoginController.LoadHospitalFromLoginResponse(data, true);

        // The stored local play flag is written and committed only after the load call returns,
        // and only then is the player marked as logged in.
        PlayerPrefsManager.SetLocalPlayFlag(false);
        PlayerPrefsManager.Commit();
        GameStateManager.Instance.IsLoggedIn = true;

        // The login screen is told last, once the logged-in flag is already set.
        login.HospitalDataFetched();
    }

    private void HandlePing(ServerResponseMessage response)
    {
        GameLoopController gameLoop = GameLoopController.Instance;
        if (gameLoop == null)
        {
            return;
        }

        // Without data, a freshly built PingResponseData supplies its default flags, so the game
        // loop is still told the result.
        PingResponseData data = response.GetData<PingResponseData>();
        if (data == null)
        {
            data = new PingResponseData();
        }
        gameLoop.PingRequestHandled(response.Success, data.IsMaintenance, data.HasLostSession);
    }

    private void HandleRefreshSession(ServerResponseMessage response)
    {
        GameLoopController gameLoop = GameLoopController.Instance;
        if (gameLoop == null)
        {
            return;
        }

        // These zeros remain when the data is missing or is not a JSON object.
        float timeSpentAway = 0f;
        double serverUtc = 0d;
        JObject data = response.Data as JObject;
        if (data != null)
        {
            // A missing key gives a null token, and the nullable cast plus ?? then turns it into
            // 0. For example, {"time_spent_away":12.5} gives 12.5 seconds away and a server time
            // of 0.
            timeSpentAway = (float?)data["time_spent_away"] ?? 0f;
            serverUtc = (double?)data["current_utc"] ?? 0d;
        }
        gameLoop.SessionRefreshed(response.Success, timeSpentAway, serverUtc);
    }

    private void HandleServerMessages(ServerResponseMessage response)
    {
        // A failed request leaves the inbox as it was.
        if (!response.Success)
        {
            return;
        }

        GetServerMessagesResponseData data = response.GetData<GetServerMessagesResponseData>();
        // A successful answer without messages passes null, and SetMessages then empties the
        // inbox.
        ServerTextMessage.SetMessages(data != null ? data.Messages : null);
    }

    private void HandleLeagueGroup(ServerResponseMessage response)
    {
        // The data is read before the success check, but it is used only when the request
        // succeeded and the answer names group players.
        GetLeagueResponseData data = response.GetData<GetLeagueResponseData>();
        if (!response.Success || data == null || data.GroupPlayers == null)
        {
            return;
        }

        // The group's promotion counts are written onto the league the login reply named.
        if (LeagueManager.Instance.CurrentLeague == null)
        {
            // Without a current league there is nowhere to write the counts, so the group data is
            // dropped.
            return;
        }
        LeagueManager.Instance.OwnGroupDataArrived(data);
    }

    private void HandleNameChange(ServerResponseMessage response)
    {
        if (UIController.Instance == null || UIController.Instance.PlayerNameDialog == null)
        {
            return;
        }

        // A null error becomes an empty string, so the dialog always receives text alongside the
        // success flag.
        string message = response.Error;
        if (message == null)
        {
            message = string.Empty;
        }
        UIController.Instance.PlayerNameDialog.ServerRespondedToNameChange(response.Success, message);
    }

    /// <summary>
    /// An answer without data means that no sale runs now.
    /// </summary>
    private void HandleSaleInfo(ServerResponseMessage response)
    {
        // A failed request keeps the current sale. Only a successful answer can replace the sale
        // or clear it.
        if (!response.Success)
        {
            return;
        }

        // A missing data value, a JSON null or any non-object value all give null here, which ends
        // the sale.
        JObject sale = response.Data as JObject;
        if (sale == null)
        {
            PremiumSaleManager.Instance.CurrentSale = null;
            return;
        }

        // The sale type falls back to General when sale_type is absent or null.
        PremiumSaleType saleType = PremiumSaleType.General;
        JToken saleTypeToken = sale["sale_type"];
        if (saleTypeToken != null && saleTypeToken.Type != JTokenType.Null)
        {
            saleType = saleTypeToken.ToObject<PremiumSaleType>();
        }

        // Missing numeric and flag keys become 0, 0f or false, and missing list keys become null
        // through ReadValue. For example, {"end_time":500} gives a sale ending at 500 with no
        // bonuses and a null title.
        PremiumSaleManager.Instance.CurrentSale = new PremiumSale(
            (long?)sale["end_time"] ?? 0L,
            ReadValue<List<DiamondPackageType>>(sale, "target_packages"),
            (float?)sale["diamonds_bonus"] ?? 0f,
            (int?)sale["bonus_blueprints"] ?? 0,
            ReadValue<GiftBoxType[]>(sale, "bonus_boxes"),
            ReadValue<InnerWallPaintType[]>(sale, "bonus_inner_walls"),
            ReadValue<OuterWallPaintType[]>(sale, "bonus_outer_walls"),
            ReadValue<FloorPaintType[]>(sale, "bonus_floors"),
            (bool?)sale["is_one_time"] ?? false,
            (string)sale["title"],
            (string)sale["description"],
            saleType);
    }

    /// <summary>
    /// A missing key and an explicit JSON null are handled alike, both giving null. Any other value
    /// is converted to T.
    /// </summary>
    private static T ReadValue<T>(JObject data, string key) where T : class
    {
        JToken token = data[key];
        if (token == null || token.Type == JTokenType.Null)
        {
            return null;
        }
        return token.ToObject<T>();
    }

    private void HandleTimedContent(ServerResponseMessage response)
    {
        GetTimedContentResponseData data = response.GetData<GetTimedContentResponseData>();
        // The manager is called only when the request succeeded and carries a timed content list.
        if (!response.Success || data == null || data.TimedContent == null)
        {
            return;
        }
        TimedContentManager.Instance.UpdateTimedContent(data);
    }

    /// <summary>
    /// The message key is picked in this order: success, then an error exactly equal to
    /// "already_linked", then any other failure. A failure with the error "timeout", for example,
    /// shows the error key's text.
    /// </summary>
    private void HandleLink(ServerResponseMessage response, string successKey, string alreadyLinkedKey, string errorKey)
    {
        if (UIController.Instance == null)
        {
            return;
        }

        string key;
        if (response.Success)
        {
            key = successKey;
        }
        else if (response.Error == "already_linked")
        {
            key = alreadyLinkedKey;
        }
        else
        {
            key = errorKey;
        }
        UIController.Instance.ShowInfoMessage(LocalizationManager.GetText(key));
    }

    private void HandleEventRegistration(ServerResponseMessage response)
    {
        // Without data, an empty RegisterEventParticipantResponseData is sent, so the event
        // manager never gets null.
        RegisterEventParticipantResponseData data = response.GetData<RegisterEventParticipantResponseData>();
        if (data == null)
        {
            data = new RegisterEventParticipantResponseData();
        }
        // A successful answer that says the player is already registered is reported as false.
        CityEventManager.EventRegistrationResponseArrived(response.Success && !data.IsAlreadyRegistered, data);
    }

    private void HandleCurrentEventData(ServerResponseMessage response)
    {
        GetCurrentEventResponseData data = response.GetData<GetCurrentEventResponseData>();
        if (!response.Success || data == null)
        {
            return;
        }

        // Without the UI or its city events panel the data initializes the event state; when the
        // panel exists, the same data refreshes it.
        if (UIController.Instance == null || UIController.Instance.CityEventsPanel == null)
        {
            CityEventManager.InitFromServer(data);
        }
        else
        {
            CityEventManager.CurrentEventDataRefreshed(data);
        }
    }
}
