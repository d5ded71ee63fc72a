// Stand-in for the game's Nakama server: the command line `NakamaServer PORT [STATE_FILE]` serves on 127.0.0.1:PORT
// until Ctrl+C or SIGTERM; with STATE_FILE the state is loaded from it and saved to it after each change.
using System;
using System.Threading;

namespace NakamaServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: NakamaServer PORT [STATE_FILE]");
                return 2;
            }
            var server = new Server(args.Length > 1 ? args[1] : null);
            server.Start(port);
            Console.WriteLine("Nakama stand-in listening on http://127.0.0.1:" + server.Port);
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.Wait();
            server.Stop();
            return 0;
        }
    }
}
