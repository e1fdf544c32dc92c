// Part of the game server stand-in (see GameServer.cs): what it keeps about one player.
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace HossimGameServer
{
    public class PlayerRecord
    {
        public string DeviceId;
        public string PlayerId;
        public string FacebookId;
        public string GoogleId;

        /// <summary>
        /// The last saved player, hospital and lifetime statistics, as the game sent them; null
        /// until the first save.
        /// </summary>
        public JObject Player;
        public JObject Hospital;
        public JObject LifetimeStats;
        public int Beauty;

        public DateTime? LastSaveUtc;
        public DateTime LastSeenUtc;

        /// <summary>
        /// Index of the league group the player was put in on the first login.
        /// </summary>
        public int LeagueGroup;

        /// <summary>
        /// City event registrations by event id.
        /// </summary>
        public Dictionary<int, EventEntry> Events = new Dictionary<int, EventEntry>();

        /// <summary>
        /// Support, league and event reward gifts waiting to be claimed, as the game reads them.
        /// </summary>
        public JArray Gifts = new JArray();

        /// <summary>
        /// Empty until the player has saved a name.
        /// </summary>
        public string Name
        {
            get { return (Player != null ? (string)Player["player_name"] : null) ?? string.Empty; }
        }

        public long Reputation
        {
            get { return Player != null ? ((long?)Player["reputation"] ?? 0L) : 0L; }
        }

        public int Level
        {
            get { return Player != null ? ((int?)Player["level"] ?? 0) : 0; }
        }
    }

    public class EventEntry
    {
        public int Score;
        public int[] GoalScores = new int[0];
    }
}
