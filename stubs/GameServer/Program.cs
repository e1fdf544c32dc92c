// Stand-in for the game's server (see GameServer.cs). Starts it on 127.0.0.1 and runs until
// Ctrl+C. The port is the first argument, else HOSSIM_SERVER_PORT, else 8787 (the game's
// default); `--events file.json` loads city events for it to hold.
using System;
using System.IO;
using System.Threading;

namespace HossimGameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = GameServer.DefaultPort;
            string eventsFile = null;

            string envPort = Environment.GetEnvironmentVariable("HOSSIM_SERVER_PORT");
            if (!string.IsNullOrEmpty(envPort) && !int.TryParse(envPort, out port))
            {
                Console.Error.WriteLine("HOSSIM_SERVER_PORT is not a number: " + envPort);
                return 2;
            }

            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--events" && i + 1 < args.Length)
                {
                    eventsFile = args[++i];
                }
                else if (args[i] == "--port" && i + 1 < args.Length)
                {
                    if (!int.TryParse(args[++i], out port))
                    {
                        Console.Error.WriteLine("Not a port: " + args[i]);
                        return 2;
                    }
                }
                else if (!int.TryParse(args[i], out port))
                {
                    Console.Error.WriteLine("usage: GameServer [port] [--events file.json]");
                    return 2;
                }
            }

            GameServer server = new GameServer();
            if (eventsFile != null)
            {
                server.AddEvents(File.ReadAllText(eventsFile));
            }
            server.Start(port);
            Console.WriteLine("Game server stand-in listening on " + server.Url);

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate (object sender, ConsoleCancelEventArgs e)
            {
                e.Cancel = true;
                stop.Set();
            };
            AppDomain.CurrentDomain.ProcessExit += delegate { stop.Set(); };
            stop.WaitOne();

            server.Stop();
            return 0;
        }
    }
}
