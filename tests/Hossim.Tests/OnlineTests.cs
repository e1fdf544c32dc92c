/*
 * Tests of the game's online play against a HossimGameServer.GameServer. Each test creates its own
 * server, starts it, points Play.Start at server.Url and stops it in a finally block, so an
 * assertion that throws still frees the port. The game is driven through its controllers and
 * buttons. Effects that happen later are polled with Play.Until, whose second argument is the most
 * seconds to wait. What the server holds is read back through HandleRequest with hand-built
 * JObject requests. Ask speaks as the game's current device, while AddRival and PlayerOfAccount
 * speak as other devices.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace Hossim.Tests
{
    public class OnlineTests
    {
        /// <summary>Asks the stand-in, as the game's device, what it holds of a player.</summary>
        static JObject Ask(HossimGameServer.GameServer server, string type, JObject data = null)
        {
            // The device id is read anew on each call, so after a Play.Start on a fresh folder
            // this asks about the new device. A null data is sent as an empty object rather than
            // left out, and callers index the answer as data.player.
            var request = new JObject { ["type"] = type, ["device_id"] = ServerSettings.GetDeviceId(), ["data"] = data ?? new JObject() };
            return server.HandleRequest(request);
        }

        /// <summary>Waits until the autosave that ends the hospital's load is on the server (requests are served in any order).</summary>
        static void UntilTheLoadsSaveArrived(HossimGameServer.GameServer server)
        {
            // Polls Login for up to 10 seconds until player_name is a string. Before the load's
            // autosave lands that token is of another type, and checks on the server's player
            // would then read a player with no saved data.
            Assert.True(Play.Until(() => Ask(server, "Login")["data"]["player"]["player_name"].Type == JTokenType.String, 10), "the load's autosave did not reach the server");
        }

        [Fact]
        public void LogsInAutosavesToTheServerAndASecondDeviceStartLoadsThatSave()
        {
            // Start(0) runs the server on the port number given as 0, and the game only ever sees
            // server.Url.
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                // A null folder gives the game a fresh data folder. The second start below depends
                // on this to become a new device.
                Play.Start(null, server.Url);
                // LocalPlay false means the login answer loaded the game and there was no
                // fall-back. PlayerCount 1 means this first login made exactly one player.
                Assert.False(GameStateManager.LocalPlay);
                Assert.Equal(1, server.PlayerCount);
                string deviceId = ServerSettings.GetDeviceId();

                // The hospital's money is raised so the saved value stands out from a fresh start.
                // It is read after ReceiveMoney so it includes the 12345.
                PlayerProfile.CurrentPlayer.ReceiveMoney(12345);
                long money = PlayerProfile.CurrentPlayer.Money;
                // Runs the game for 301 seconds so an autosave is sent. The wait's message below
                // names that autosave.
                Play.Seconds(301, 0.5f);
                // The check is >= rather than == because the hospital may earn more while time
                // runs. The long? cast turns a missing money value into null, which compares
                // false, and the poll keeps waiting.
                Assert.True(Play.Until(() => (long?)Ask(server, "Login")["data"]["player"]["money"] >= money, 10),
                    "the autosave did not reach the server");

                // a new device (a new data folder), signed into the same Google account
                Play.Start(null, server.Url);
                // A new folder means a new device id, yet PlayerCount stays 1 and the money is at
                // least what was saved. The server gave this device the first device's player, and
                // its save was loaded.
                Assert.NotEqual(deviceId, ServerSettings.GetDeviceId());
                Assert.False(GameStateManager.LocalPlay);
                Assert.Equal(1, server.PlayerCount);
                Assert.True(PlayerProfile.CurrentPlayer.Money >= money);
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void ConnectionLossReconnectAndLostSessionAreShown()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            // The port is kept so the restarted server, and later the fresh one, answer at the
            // address the game already uses.
            int port = server.Port;
            // Stays null unless the last step is reached; the finally stops it only if it was
            // made.
            HossimGameServer.GameServer fresh = null;
            try
            {
                Play.Start(null, server.Url);
                Play.Seconds(30);
                Assert.False(GameLoopController.Instance.ConnectionLost);

                server.Stop();
                // With the server stopped, the game's requests get no answer. It has up to 100
                // seconds to flag the loss, which also shows the loss dialog and clears the
                // logged-in state.
                Assert.True(Play.Until(() => GameLoopController.Instance.ConnectionLost, 100));
                Assert.True(ConnectionLossDialog.Instance.DialogElement.isVisible);
                Assert.False(GameStateManager.Instance.IsLoggedIn);

                // Same port, same server object: it still knows this device, so the game's retries
                // log in again. The dialog closes and the game scene stays, with no reload to the
                // login.
                server.Start(port);
                Assert.True(Play.Until(() => !GameLoopController.Instance.ConnectionLost && GameStateManager.Instance.IsLoggedIn, 20));
                Assert.False(ConnectionLossDialog.Instance.DialogElement.isVisible);
                Assert.True(SceneController.IsCurrentSceneGame());

                // A server that no longer knows this device: the session is gone.
                server.Stop();
                // A new server on that port holds no players, so the game's device is unknown to
                // it. The expected text is read through LocalizationManager, so the check follows
                // whatever language is active.
                fresh = new HossimGameServer.GameServer();
                fresh.Start(port);
                string sessionLost = LocalizationManager.GetText("SYSTEM_DIFFERENTDEVICE_TEXT");
                Assert.True(Play.Until(() => GenericAdvisorDialog.Instance.DialogText.text == sessionLost, 20));
            }
            finally { server.Stop(); fresh?.Stop(); }
        }

        [Fact]
        public void MaintenanceWarnsThenLogsOutAndTheLoginWaits()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                Play.Start(null, server.Url);
                // Maintenance is switched on after the login, so only the game's later requests
                // meet it. The first effect is an in-game warning while the game scene stays open.
                server.Maintenance = true;
                string maintenance = LocalizationManager.GetText("GENERIC_ALERT_MAINTENANCE_SERVER_TEXT");
                Assert.True(Play.Until(() => GenericAdvisorDialog.Instance.DialogText.text == maintenance, 20));
                Assert.True(SceneController.IsCurrentSceneGame());

                // Waits up to 200 seconds for the game to leave the game scene by itself. The
                // check on the local save's rooms follows it.
                Assert.True(Play.Until(() => !SceneController.IsCurrentSceneGame(), 200));
                Assert.NotEmpty(LoginController.GetLocalSavedHospital().StaticItems.Rooms); // the hospital was saved before it closed
                string loginMaintenance = LocalizationManager.GetText("SYSTEM_SERVERMAINTENANCE_TEXT");
                // The Instance null check keeps the poll from throwing while the scene change has
                // not yet made the login's dialog.
                Assert.True(Play.Until(() => GenericAdvisorDialog.Instance != null && GenericAdvisorDialog.Instance.DialogText.text == loginMaintenance, 30));
                // After 30 more seconds with maintenance still on, the game has still not entered
                // the game scene: the login waits.
                Play.Seconds(30);
                Assert.False(SceneController.IsCurrentSceneGame());
            }
            finally { server.Stop(); }
        }

        /// <summary>Another player the stand-in holds: logged in once and autosaved.</summary>
        static void AddRival(HossimGameServer.GameServer server, string device, string name, int reputation)
        {
            // The Login has to come first so the server has a player for this device. The Autosave
            // then sets that player's name, reputation and level, with an empty hospital.
            server.HandleRequest(new JObject { ["type"] = "Login", ["device_id"] = device });
            server.HandleRequest(new JObject
            {
                ["type"] = "Autosave", ["device_id"] = device,
                ["data"] = new JObject { ["hospital"] = new JObject(), ["player"] = new JObject { ["player_name"] = name, ["reputation"] = reputation, ["level"] = 4 } },
            });
        }

        static string[] RowNames<T>(Component list) where T : PlayerLeaderboardListItem
        {
            // Only active rows are taken, so rows that are present but hidden do not count. Names
            // come in child order, which is the order shown.
            return list.GetComponentsInChildren<T>().Where(r => r.gameObject.activeSelf).Select(r => r.PlayerNameText.text).ToArray();
        }

        [Fact]
        public void GlobalAndLocalLeaderboardsListTheServersPlayers()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                // The rival is added before the game starts, so the game's first leaderboard
                // request already includes it.
                AddRival(server, "rival-device", "Rival Clinic", 900);
                Play.Start(null, server.Url);
                UntilTheLoadsSaveArrived(server);
                // The server's copy still has the load's default name. The rename below is local
                // and is not autosaved before the global list is read.
                string defaultName = PlayerProfile.CurrentPlayer.Name;
                PlayerProfile.CurrentPlayer.Name = "Own Clinic";
                CityUIController city = UIController.Instance.CityUIController;

                city.ShowGlobalLeaderboardButtonClicked();
                GlobalLeaderboardList global = city.GlobalLeaderboard.GlobalLeaderboard;
                Assert.True(Play.Until(() => RowNames<PlayerLeaderboardListItem>(global).Length == 2, 10));
                // The rival, saved with reputation 900, is listed first. The own row carries the
                // default name, because the global list shows what the server holds.
                Assert.Equal(new[] { "Rival Clinic", defaultName }, RowNames<PlayerLeaderboardListItem>(global));

                city.ShowCityButtonClicked();
                // The local leaderboard already shows "Own Clinic", so it takes the own name from
                // the game rather than from the server.
                Assert.Equal(new[] { "Rival Clinic", "Own Clinic" }, RowNames<PlayerLeaderboardListItem>(city.LocalLeaderboard));

                // opened again after it was hidden, it lists the server's players as they are now
                AddRival(server, "second-device", "Second Clinic", 800);
                // A short run between ShowCityButtonClicked and the next click, so the global list
                // has been hidden before it is opened again.
                Play.Seconds(0.1f);
                city.ShowGlobalLeaderboardButtonClicked();
                Assert.True(Play.Until(() => RowNames<PlayerLeaderboardListItem>(global).Contains("Second Clinic"), 10));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void LeaguesPanelShowsTheLeagueAndTheOwnGroup()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                AddRival(server, "rival-device", "Rival Clinic", 900);
                Play.Start(null, server.Url);
                // The only players are the rival and this game's player.
                UIController.Instance.MainUIController.LeaguesButtonClicked();

                MultiplayerRankingsUIPanel leagues = UIController.Instance.LeaguePanel;
                // The league name is checked at once, with no poll.
                Assert.Equal("League 1", leagues.LeagueNameText.text);
                // The group is polled until it has the two rows. The rival, saved with reputation
                // 900, is expected in the first row.
                Assert.True(Play.Until(() => leagues.GroupList.GetComponentsInChildren<LeaguePlayerListItem>().Length == 2, 10));
                Assert.Equal("Rival Clinic", leagues.GroupList.GetComponentsInChildren<LeaguePlayerListItem>()[0].PlayerNameText.text);
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void RenameReachesTheServerAndRefusedNamesAreExplained()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                AddRival(server, "rival-device", "Rival Clinic", 900);
                // The folder is kept so the last Play.Start reopens this same data and logs in as
                // the same device.
                string folder = Play.Start(null, server.Url);
                UntilTheLoadsSaveArrived(server);
                PlayerNameDialog dialog = UIController.Instance.PlayerNameDialog;
                dialog.ToggleVisibility(true);
                Assert.Equal(PlayerProfile.CurrentPlayer.Name, dialog.NameInputField.text); // its show puts in the current name

                // This name is already held by the rival, so the server refuses it. The game shows
                // the refusal's text in an option dialog.
                dialog.NameInputField.text = "Rival Clinic";
                dialog.OnConfirmButtonClick();
                Assert.True(Play.Until(() => GenericOptionDialog.Instance.BodyText.text == "That name is taken.", 10));

                // The spaces around the name are trimmed, and the accented letters must pass
                // unchanged into the profile and onto the hospital sign.
                dialog.NameInputField.text = "  Clínica São José  ";
                dialog.OnConfirmButtonClick();
                Assert.True(Play.Until(() => PlayerProfile.CurrentPlayer.Name == "Clínica São José", 10));
                Assert.Equal("Clínica São José", UIController.Instance.MainUIController.HospitalSignNameText.text);
                Assert.False(dialog.NamePanel.isVisible);
                Assert.Equal("Cl\\u00ednica S\\u00e3o Jos\\u00e9", (string)Ask(server, "Login")["data"]["player"]["player_name"]);

                // after the next autosave, the next start reads the name back as it was given
                Play.Seconds(31, 0.5f);
                // Same folder, so the same device logs in. The name read from the server must show
                // on the sign with its letters decoded.
                Play.Start(folder, server.Url);
                Assert.Equal("Clínica São José", UIController.Instance.MainUIController.HospitalSignNameText.text);
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void VisitsANeighboursHospitalFromTheLeaderboardAndReturns()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                // LocalUserId is static and outlives this start. The finally sets it back to
                // "local-user" so later tests log in with that account.
                EngineHost.LocalUserId = "neighbour"; // the neighbour's own Google account
                Play.Start(null, server.Url);
                UntilTheLoadsSaveArrived(server);
                PlayerProfile.CurrentPlayer.Name = "Neighbour Clinic";
                // Sends the rename at once instead of waiting for the autosave timer. The poll
                // then confirms the server holds it.
                GameLoopController.Instance.AutoSaveGame();
                Assert.True(Play.Until(() => (string)Ask(server, "Login")["data"]["player"]["player_name"] == "Neighbour Clinic", 10));

                // A different account on a fresh folder makes a second player, so the server holds
                // two.
                EngineHost.LocalUserId = "local-user";
                Play.Start(null, server.Url);
                Assert.Equal(2, server.PlayerCount);
                // The own name and money are kept so the return from the visit can be compared
                // with them.
                string ownName = PlayerProfile.CurrentPlayer.Name;
                long ownMoney = PlayerProfile.CurrentPlayer.Money;
                CityUIController city = UIController.Instance.CityUIController;
                city.ShowGlobalLeaderboardButtonClicked();
                GlobalLeaderboardList global = city.GlobalLeaderboard.GlobalLeaderboard;
                Assert.True(Play.Until(() => RowNames<PlayerLeaderboardListItem>(global).Contains("Neighbour Clinic"), 10));
                // The neighbour row's Visit button is taken as a UI Button so that Press can be
                // used on it.
                var visit = global.GetComponentsInChildren<PlayerLeaderboardListItem>().First(r => r.PlayerNameText.text == "Neighbour Clinic").VisitButton.GetComponent<UnityEngine.UI.Button>();

                // a visit that gets no answer leaves the next tap free to ask again
                int port = server.Port;
                // The port is kept for the restart. While the server is down, the first press's
                // request goes unanswered, and after five seconds the game is not visiting.
                server.Stop();
                visit.Press();
                Play.Seconds(5);
                Assert.False(GameStateManager.IsVisitingHospital);
                server.Start(port);
                // The second press comes after the restart at the same address, and only this one
                // has to lead to the visit.
                visit.Press();

                // Waiting for all three flags means the neighbour's hospital has finished loading,
                // not just that the visit began.
                Assert.True(Play.Until(() => GameStateManager.IsVisitingHospital && GameStateManager.HospitalLoadedSuccessfully && !GameStateManager.IsLoadingSavingHospital, 30));
                Assert.Equal("Neighbour Clinic", UIController.Instance.MainUIController.HospitalSignNameText.text);
                Assert.True(UIController.Instance.ReturnToHospitalButton.activeSelf);

                UIController.Instance.ReturnToHospitalButton.GetComponent<UnityEngine.UI.Button>().Press();
                // The same three flags after the return: the own hospital is loaded again and
                // nothing is still loading or saving.
                Assert.True(Play.Until(() => !GameStateManager.IsVisitingHospital && GameStateManager.HospitalLoadedSuccessfully && !GameStateManager.IsLoadingSavingHospital, 30));
                Assert.False(UIController.Instance.ReturnToHospitalButton.activeSelf);
                Assert.Equal(ownName, PlayerProfile.CurrentPlayer.Name);
                // The money check is >= because the own hospital may earn while the visit and the
                // reload run.
                Assert.True(PlayerProfile.CurrentPlayer.Money >= ownMoney);
            }
            finally { server.Stop(); EngineHost.LocalUserId = "local-user"; }
        }

        static string InfoMessage()
        {
            // The true argument lets GetComponentInChildren find the text on an inactive object,
            // so a message that is already hidden can still be read.
            return UIController.Instance.GeneralInfoMessage.GetComponentInChildren<TMPro.TextMeshProUGUI>(true).text;
        }

        /// <summary>The player id the stand-in gives a new device that logs in with this account.</summary>
        static string PlayerOfAccount(HossimGameServer.GameServer server, string key, string accountId)
        {
            // A fresh random device id each call means the server can match only by the account id
            // under key. The player id in the answer shows which player that account leads to.
            return (string)server.HandleRequest(new JObject { ["type"] = "Login", ["device_id"] = Guid.NewGuid().ToString("N"), ["data"] = new JObject { [key] = accountId } })["data"]["player"]["id"];
        }

        [Fact]
        public void LinksFacebookFromTheSettingsAndUnlinksIt()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                Play.Start(null, server.Url);
                SettingsUIController settings = UISingleton<SettingsUIController>.Instance;
                Assert.False(FacebookManager.IsFacebookLoggedIn());

                // The first click links Facebook and shows the success message. Opening the
                // settings again refreshes the link label.
                settings.LinkFacebookButtonClicked();
                Assert.True(Play.Until(() => InfoMessage() == LocalizationManager.GetText("INFOMESSAGES_SUCCESSFULLY_LINKED_TEXT"), 10));
                UIController.Instance.MainUIController.SettingsButtonClicked();
                Assert.Equal(LocalizationManager.GetText("SETTINGS_UI_FB_CONNECTED_TEXT"), settings.FacebookLinkLabel.text);
                // Only the game's player exists, so "p1" here shows that the Facebook id now leads
                // to that player.
                Assert.Equal("p1", PlayerOfAccount(server, "facebook_id", FacebookManager.GetFacebookId()));

                // A second click on the same button unlinks. Facebook is logged out at once, and
                // the game leaves the game scene and loads again, still online.
                settings.LinkFacebookButtonClicked();
                Assert.False(FacebookManager.IsFacebookLoggedIn());
                Assert.True(Play.Until(() => !SceneController.IsCurrentSceneGame(), 5));
                Assert.True(Play.Until(() => SceneController.IsCurrentSceneGame() && GameStateManager.HospitalLoadedSuccessfully && !GameStateManager.IsLoadingSavingHospital, 60));
                Assert.False(GameStateManager.LocalPlay);
                UIController.Instance.MainUIController.SettingsButtonClicked();
                // The settings controller is fetched again after the reload instead of reusing the
                // reference taken before it.
                Assert.Equal(LocalizationManager.GetText("SETTINGS_UI_FB_NOT_CONNECTED_TEXT"), UISingleton<SettingsUIController>.Instance.FacebookLinkLabel.text);
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void LinksGooglePlayGamesAndShowsAchievements()
        {
            var server = new HossimGameServer.GameServer();
            server.Start(0);
            try
            {
                Play.Start(null, server.Url);
                SettingsUIController settings = UISingleton<SettingsUIController>.Instance;
                // Signs out first, so the link is made from a signed-out state whatever the start
                // did.
                PlayGamesManager.SignOut();
                Assert.False(PlayGamesManager.IsSignedIn());

                settings.LinkGooglePlayGames();
                Assert.True(PlayGamesManager.IsSignedIn());
                Assert.True(Play.Until(() => InfoMessage() == LocalizationManager.GetText("INFOMESSAGES_SUCCESSFULLY_LINKED_GOOGLE_TEXT"), 10));
                // As with Facebook, a new device with this Google id leads to the game's player
                // "p1".
                Assert.Equal("p1", PlayerOfAccount(server, "google_id", PlayGamesManager.GetGoogleID()));

                // Play.Log collects what is logged while ShowAchievementsUI runs. The achievements
                // screen is checked by its log line.
                Assert.Contains("achievements screen", Play.Log(settings.ShowAchievementsUI));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void CityEventRegistrationItemGoalsAndScoreReachTheServer()
        {
            var server = new HossimGameServer.GameServer();
            // AddEvents takes the event answer as JSON text before Start. The details value is
            // itself a JSON string holding one goal: value 5 for Booster_Antidepressants. The
            // single goal tier has target 2 and value_multiplier 2, and entry_fee is 100.
            server.AddEvents(new JObject
            {
                ["active_event"] = new JObject
                {
                    ["id"] = 7, ["name"] = "Flu week", ["desc"] = "Cure the city",
                    ["start_date"] = DateTime.UtcNow.AddDays(-1), ["end_date"] = DateTime.UtcNow.AddDays(6),
                    ["details"] = "{\"goals\":[{\"value\":5,\"item\":\"" + WarehouseItemType.Booster_Antidepressants + "\"}],\"art_type\":1}",
                },
                ["entry_fee"] = 100,
                ["goal_tiers"] = JArray.Parse("[{\"target\":2,\"value_multiplier\":2}]"),
            }.ToString());
            server.Start(0);
            try
            {
                Play.Start(null, server.Url);
                Assert.Equal("Flu week", CityEventManager.CurrentEvent.Title);
                CityEventPanel panel = UIController.Instance.CityEventsPanel;
                panel.ToggleVisibility(true);
                panel.ToggleDefaultDisplay();
                CityEventRegistrationPanel registration = panel.GetComponentInChildren<CityEventRegistrationPanel>(true);
                Assert.True(registration.ParticipateButton.activeSelf);

                long money = PlayerProfile.CurrentPlayer.Money;
                // Two items are put in stock, one for each give below.
                Warehouse.PlayerWarehouse.AddItem(WarehouseItemType.Booster_Antidepressants, 2);
                // Participating charges the 100 entry fee exactly and hides the registration
                // panel.
                registration.ParticipateButtonClicked();
                Assert.True(Play.Until(() => CityEventManager.IsParticipatingInEvent, 10));
                Assert.Equal(money - 100, PlayerProfile.CurrentPlayer.Money);
                Assert.False(registration.gameObject.activeSelf);

                CityEventGoalListItem goal = panel.GetComponentsInChildren<CityEventGoalListItem>().First();
                // The first give: score 5 (the goal's value), TimesScored 1, and the stock drops
                // from 2 to 1.
                goal.transform.Find("GiveItemButton").GetComponent<UnityEngine.UI.Button>().Press();
                int score = CityEventManager.CurrentEventScore;
                Assert.Equal(5, score);
                Assert.Equal(1, CityEventManager.CurrentEvent.Goals[0].TimesScored);
                Assert.Equal(1, Warehouse.PlayerWarehouse.GetItemStocks(WarehouseItemType.Booster_Antidepressants));

                Play.Seconds(31, 0.5f);
                // After a 31-second run the server's event leaderboard has this player's event
                // score in its first row, under reputation.
                Assert.True(Play.Until(() => (int)Ask(server, "GetEventLeaderboard")["data"]["leaderboard"][0]["reputation"] == score, 10));

                // the second item reaches the last tier's target (2): its value and the tier's bonus (5 * 2) are added
                goal.transform.Find("GiveItemButton").GetComponent<UnityEngine.UI.Button>().Press();
                // Worked total: the first give made 5. The second reaches target 2 and adds its
                // own 5 plus 5 × 2 = 10, so the score becomes 5 + 15 = 20.
                Assert.Equal(2, CityEventManager.CurrentEvent.Goals[0].TimesScored);
                Assert.Equal(score + 5 + 10, CityEventManager.CurrentEventScore);
            }
            finally { server.Stop(); }

            // an event whose details hold no goals: the game still logs in, with that event current
            var noGoals = new HossimGameServer.GameServer();
            // A second server, made after the first one has stopped. Its details hold only
            // art_type, with no goals list.
            noGoals.AddEvents(new JObject
            {
                ["active_event"] = new JObject
                {
                    ["id"] = 9, ["name"] = "Heat week", ["desc"] = "",
                    ["start_date"] = DateTime.UtcNow.AddDays(-1), ["end_date"] = DateTime.UtcNow.AddDays(6), ["details"] = "{\"art_type\":1}",
                },
            }.ToString());
            noGoals.Start(0);
            try
            {
                Play.Start(null, noGoals.Url);
                Assert.False(GameStateManager.LocalPlay); // the login's answer loaded the game, not the fall-back to local play
                Assert.Equal("Heat week", CityEventManager.CurrentEvent.Title);
                // Goals is checked with Assert.Empty, so it has to be a list with no items, not
                // null.
                Assert.Empty(CityEventManager.CurrentEvent.Goals);
            }
            finally { noGoals.Stop(); }
        }

        [Fact]
        public void SupportGiftsAreClaimedAtLoadAndLeagueAndEventRewardsFromTheirPanels()
        {
            var server = new HossimGameServer.GameServer();
            // An event with an empty goals list, current from one day back to six days ahead. The
            // events panel is opened from it below.
            server.AddEvents(new JObject
            {
                ["active_event"] = new JObject
                {
                    ["id"] = 8, ["name"] = "Heat week", ["desc"] = "",
                    ["start_date"] = DateTime.UtcNow.AddDays(-1), ["end_date"] = DateTime.UtcNow.AddDays(6), ["details"] = "{\"goals\":[],\"art_type\":1}",
                },
            }.ToString());
            server.Start(0);
            try
            {
                string folder = Play.Start(null, server.Url);
                // Gifts are added after the first start, so they come with the next login. Gift 1
                // is plain (7 diamonds), gift 2 is a league reward (11), and gift 3 is an event
                // reward (5) for "Cold week", an event other than the current one.
                server.AddSupportGifts(ServerSettings.GetDeviceId(), "[{\"id\":1,\"premium_money\":7},{\"id\":2,\"premium_money\":11,\"is_league\":true},"
                    + "{\"id\":3,\"premium_money\":5,\"event_id\":6,\"event_name\":\"Cold week\"}]");
                long diamonds = PlayerProfile.CurrentPlayer.PremiumMoney;

                // The same folder logs in as the same device. The plain gift is claimed while
                // loading (+7), and the league and event gifts stay on the server, 2 of them.
                Play.Start(folder, server.Url);
                Assert.Equal(diamonds + 7, PlayerProfile.CurrentPlayer.PremiumMoney);
                Assert.True(Play.Until(() => ((JArray)Ask(server, "Login")["data"]["support_gifts"]).Count == 2, 10));

                UIController.Instance.MainUIController.LeaguesButtonClicked();
                LeagueRewardOpeningPanel reward = UIController.Instance.LeaguePanel.RewardOpeningPanel;
                Assert.True(reward.GetComponent<DoozyUI.UIElement>().isVisible);
                // Confirming the league reward adds its 11: 7 + 11 = 18 above the starting
                // diamonds.
                reward.OnConfirmButtonClick();
                Assert.Equal(diamonds + 18, PlayerProfile.CurrentPlayer.PremiumMoney);
                Assert.False(reward.GetComponent<DoozyUI.UIElement>().isVisible);

                CityEventPanel events = UIController.Instance.CityEventsPanel;
                events.ToggleVisibility(true);
                events.ToggleDefaultDisplay();
                CityEventRewardsOpeningPanel eventReward = events.GetComponentInChildren<CityEventRewardsOpeningPanel>(true);
                Assert.True(eventReward.PanelElement.isVisible);
                Assert.EndsWith("Cold week", eventReward.SubtitleText.text);
                // The event reward adds 5: 18 + 5 = 23. After that the server holds no gifts for
                // this device.
                eventReward.OnConfirmButtonClick();
                Assert.Equal(diamonds + 23, PlayerProfile.CurrentPlayer.PremiumMoney);
                Assert.True(Play.Until(() => ((JArray)Ask(server, "Login")["data"]["support_gifts"]).Count == 0, 10));
            }
            finally { server.Stop(); }
        }

        [Fact]
        public void TheServersSaleTimedOffersMessagesAndGroupSettingsReachTheGame()
        {
            var server = new HossimGameServer.GameServer();
            // The sale ends five hours ahead, in Unix seconds, so it is running. Only DiamondSmall
            // is targeted, with a diamonds bonus of 0.5.
            long end = DateTimeOffset.UtcNow.AddHours(5).ToUnixTimeSeconds();
            server.Sale = JObject.Parse("{\"end_time\":" + end + ",\"target_packages\":[\"" + DiamondPackageType.DiamondSmall + "\"],\"diamonds_bonus\":0.5,\"is_one_time\":true,\"title\":\"Spring sale\"}");
            // Timed content from one day back to two days ahead, offering the LobbyDesk in
            // variation 1 only.
            server.TimedContent.Add(new JObject
            {
                ["start_date"] = DateTime.UtcNow.AddDays(-1), ["end_date"] = DateTime.UtcNow.AddDays(2),
                ["content_data"] = "{\"props\":[\"" + PropType.LobbyDesk + "\"],\"prop_variations\":[1],\"outer_walls\":[],\"inner_walls\":[],\"floors\":[]}",
            });
            server.Messages.Add(new JObject { ["id"] = 1, ["title"] = "Welcome", ["body"] = "Hello doctor" });
            // The group settings set the reward video's diamond reward to 3, which is polled for
            // below.
            server.GroupSettings = JObject.Parse("{\"group_id\":\"B\",\"reward_video_settings\":{\"rv_diamond_reward\":3}}");
            server.Start(0);
            try
            {
                Play.Start(null, server.Url);
                int plain = PremiumPackageDefinitions.GetDiamondPackage(DiamondPackageType.DiamondSmall).DiamondValue;
                // Polled because the sale comes in after the login. The untargeted DiamondMedium
                // keeps its plain value.
                Assert.True(Play.Until(() => PremiumSaleManager.Instance.GetPremiumPurchaseAmount(DiamondPackageType.DiamondSmall) > plain, 10));
                Assert.Equal(PremiumPackageDefinitions.GetDiamondPackage(DiamondPackageType.DiamondMedium).DiamondValue, PremiumSaleManager.Instance.GetPremiumPurchaseAmount(DiamondPackageType.DiamondMedium));
                // once the popup shown on load is closed, the main screen's sale button, shown during the sale, opens it again; it
                // stays open on a sale with no boxes; its Buy now opens the premium list at the package on sale, whose sale
                // title only that card shows
                PremiumSaleUIDialog popup = UISingleton<PremiumSaleUIDialog>.Instance;
                // The popup shown on load is closed first, so the sale button is shown to reopen
                // it.
                popup.ToggleVisibility(false);
                Play.Seconds(0.1f);
                UnityEngine.UI.Button saleButton = UIController.Instance.GetComponentInChildren<PremiumSaleUIController>().GetComponentInChildren<UnityEngine.UI.Button>(true);
                Assert.True(saleButton.gameObject.activeInHierarchy);
                saleButton.onClick.Invoke();
                Assert.True(popup.gameObject.activeInHierarchy && popup.GetComponentInChildren<DoozyUI.UIElement>(true).isVisible);
                popup.OnConfirmButtonClick();
                PremiumShopListController list = UIController.Instance.ShopUIController.premiumListController;
                ShopCard[] cards = list.GetComponentsInChildren<ShopCard>();
                // Single makes sure exactly one DiamondSmall card is in the list.
                ShopCardDiamondPackage onSale = cards.OfType<ShopCardDiamondPackage>().Single(c => c.PackageType == DiamondPackageType.DiamondSmall);
                Assert.True(onSale.SaleCardOverlay.activeSelf);
                Assert.False(cards.OfType<ShopCardDiamondPackage>().First(c => c != onSale).SaleTitleLabel.gameObject.activeInHierarchy);
                // The expected scroll is the sale card's data index over the card count, minus
                // 0.1, to 3 decimal places. For example, index 2 of 10 cards gives 0.2 − 0.1 =
                // 0.1.
                Assert.Equal((float)onSale.dataIndex / cards.Length - 0.1f, list.GetComponentInChildren<EnhancedUI.EnhancedScroller.EnhancedScroller>().NormalizedScrollPosition, 3);
                // Variation 1 of the desk is offered, variation 2 is not, as the content's
                // prop_variations listed.
                Assert.True(TimedContentManager.Instance.IsPropAvailable(PropType.LobbyDesk, 1));
                Assert.False(TimedContentManager.Instance.IsPropAvailable(PropType.LobbyDesk, 2));
                Assert.True(Play.Until(() => RewardVideoDefinition.RVDiamondRewardVideo == 3, 10)); // the group's video reward

                UIController.Instance.MainUIController.InboxButtonClicked();
                // The Messages tab is opened with its button. The short run lets its list fill
                // before it is read.
                UIController.Instance.InboxUIController.transform.Find("MessagesTab").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                Play.Seconds(0.1f);
                InboxMessagesPanel messages = UIController.Instance.InboxUIController.GetComponentInChildren<InboxMessagesPanel>();
                InboxMessagesListItem row = Assert.Single(messages.GetComponentsInChildren<InboxMessagesListItem>());
                Assert.Contains(row.GetComponentsInChildren<TMPro.TextMeshProUGUI>(), t => t.text == "Welcome");
                // The body text is searched among inactive objects too, while the title must be on
                // the single row.
                Assert.Contains(messages.GetComponentsInChildren<TMPro.TextMeshProUGUI>(true), t => t.text == "Hello doctor");
            }
            finally { server.Stop(); }
        }
    }
}
