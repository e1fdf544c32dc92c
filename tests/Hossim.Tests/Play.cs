using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hossim.Tests
{
    /// <summary>
    /// Starts the game as the Player does (its scenes, the start scene first) and steps its frames
    /// quickly: a minute of play takes milliseconds.
    /// </summary>
    public static class Play
    {
        /// <summary>No server listens here, so the login times out into local play.</summary>
        public const string NoServer = "http://127.0.0.1:9";

        public static string NewDataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hossim-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Starts the game on a data folder (a new one unless given) and plays until the
        /// hospital has loaded.</summary>
        public static string Start(string dataFolder = null, string server = NoServer)
        {
            dataFolder = dataFolder ?? NewDataFolder();
            if (Hospital.Instance != null) Hospital.ClearHospital(); // the previous test's hospital, while its scene is there
            EngineHost.Reset();
            // the game's ResourcesManager keeps the prefabs it loaded for the life of the process: each start is a new one
            typeof(ResourcesManager).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            UnityEngine.Random.InitState(1); // the same patients in every run
            EngineHost.PersistentDataPath = dataFolder;
            Environment.SetEnvironmentVariable(ServerSettings.ServerUrlEnvironmentVariable, server);
            Player.Scenes.Start();
            Assert.True(Until(() => SceneController.IsCurrentSceneGame() && GameStateManager.HospitalLoadedSuccessfully
                && !GameStateManager.IsLoadingSavingHospital, 120), "the hospital did not load");
            return dataFolder;
        }

        public static void Seconds(float seconds, float deltaTime = 0.1f)
        {
            EngineHost.RunFor(seconds, deltaTime);
        }

        /// <summary>Finishes a placed room at once for diamonds and opens it by tapping it.</summary>
        public static void FinishAndOpen(Room room)
        {
            GameController.Instance.DetailsTapped(room);
            UIController.Instance.UpdateUIState();
            UIController.Instance.RoomUIController.InstantButtonClicked();
            GameController.Instance.RevertToIdle();
            GameController.Instance.DetailsTapped(room);
            GameController.Instance.RevertToIdle();
            Assert.True(room.IsRoomOpen);
        }

        /// <summary>Researches a recipe at once for diamonds on the research screen.</summary>
        public static void ResearchAtOnce(ResearchCraftType recipe)
        {
            var tree = UIController.Instance.ResearchUIController.ResearchTreePanel;
            var info = tree.GetComponentInChildren<ResearchItemInfoPanel>(true);
            PlayerProfile.CurrentPlayer.ReceivePremiumMoney(100);
            tree.ResearchTreeItemClicked(recipe);
            info.BeginResearchClicked();
            info.InstantButtonClicked();
        }

        /// <summary>Lets hours of play pass in minute-long frames, the fixed step as long.</summary>
        public static void Hours(float seconds)
        {
            Time.fixedDeltaTime = 60;
            try { EngineHost.RunFor(seconds, 60); }
            finally { Time.fixedDeltaTime = 0.02f; }
        }

        /// <summary>Runs the action and answers what the game wrote to its log meanwhile.</summary>
        public static string Log(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try { action(); }
            finally { Console.SetOut(console); }
            return log.ToString();
        }

        /// <summary>Steps frames until the condition holds or the time runs out.</summary>
        public static bool Until(Func<bool> condition, float maxSeconds, float deltaTime = 0.25f)
        {
            for (float t = 0; t < maxSeconds; t += deltaTime)
            {
                if (condition()) return true;
                EngineHost.Step(deltaTime);
            }
            return condition();
        }
    }
}
