// Stand-in for the Unity player: registers what each scene holds (Scenes), loads the first scene and
// runs frames in real time until stopped (sent to the background first, as a phone's app), the game's log on
// the console. Nothing of the game is here.
//
//   dotnet run --project stubs/Player -- [--data DIR] [--server URL] [--account NAME] [--seconds N] [--skip-tutorial]
//
//   --data DIR     folder that holds PlayerPrefs and the saves (Application.persistentDataPath);
//                  default: ./player-data
//   --server URL   the game server, e.g. http://127.0.0.1:8787 (sets HOSSIM_SERVER_URL, which the
//                  game's ServerSettings reads); default: this machine's loopback
//   --account NAME the Google account signed in on this device (EngineHost.LocalUserId); default:
//                  local-user. Two Players with one account are one player on two devices
//   --seconds N    stop after N seconds of play (default: run until Ctrl+C); on either stop the game goes
//                  to the background first (it saves there) and runs on until the server has answered (3 s at most)
//   --skip-tutorial  skip a new game's first tutorials, in place of playing them through, which the
//                  Player has no input for (no patients come while the guided tutorial waits; the
//                  game's own skip button never shows)
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Directory.GetCurrentDirectory(), "player-data");
            double seconds = 0;
            bool skipTutorial = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--skip-tutorial")
                {
                    skipTutorial = true;
                    continue;
                }
                if (i + 1 == args.Length)
                {
                    Console.Error.WriteLine("option " + args[i] + " needs a value");
                    return 2;
                }
                switch (args[i])
                {
                    case "--data": data = Path.GetFullPath(args[i + 1]); break;
                    case "--server": Environment.SetEnvironmentVariable(ServerSettings.ServerUrlEnvironmentVariable, args[i + 1]); break;
                    case "--account": EngineHost.LocalUserId = args[i + 1]; break;
                    case "--seconds": seconds = double.Parse(args[i + 1], System.Globalization.CultureInfo.InvariantCulture); break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
                i++; // past the option's value
            }

            bool stop = false;
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };

            EngineHost.PersistentDataPath = data;
            Scenes.Start();

            var clock = Stopwatch.StartNew();
            double last = 0, background = -1;
            while (!EngineHost.QuitRequested)
            {
                if (background < 0 && (stop || (seconds > 0 && last >= seconds)))
                {
                    // stopped as a phone's app is: it goes to the background first (where the game saves locally and to
                    // the server), and frames run on until the server has answered, 3 seconds at most
                    EngineHost.SendApplicationPause(true);
                    EngineHost.SendApplicationFocus(false);
                    background = last;
                }
                else if (background >= 0 && (EngineHost.RequestsInFlight == 0 || last >= background + 3)) break;
                Thread.Sleep(1000 / 30);
                double now = clock.Elapsed.TotalSeconds;
                EngineHost.Step((float)(now - last));
                last = now;
                if (skipTutorial && SceneController.IsCurrentSceneGame() && GameStateManager.HospitalLoadedSuccessfully
                    && TutorialManager.Instance.IsGuidedTutorialActive && TutorialManager.Instance.CurrentTutorialIndex == TutorialManager.FirstTutorial)
                {
                    TutorialManager.Instance.SkipFirstTutorial();
                    skipTutorial = false;
                }
            }
            EngineHost.Quit();
            return 0;
        }
    }
}
