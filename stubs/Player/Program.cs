// Stand-in for the Unity player on an Android phone, as a console program: it boots the game with
// the stand-in servers in this process and reads commands, one a line, from a file given as an
// argument or from stdin.
//   dotnet run --project stubs/Player [-- [SCRIPT] [--data DIR] [--game-port N] [--platform N] [--guide] [--level N] [--log]]
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string script = null;
            string data = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
            int gamePort = GameBoot.DefaultGamePort;
            int platform = 0;
            bool log = false;
            bool guide = false;
            int level = 0;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--data": data = args[++i]; break;
                    case "--game-port": gamePort = int.Parse(args[++i]); break;
                    case "--platform": platform = int.Parse(args[++i]); break;
                    case "--log": log = true; break;
                    case "--guide": guide = true; break;
                    case "--level": level = int.Parse(args[++i]); break;
                    case "--help":
                        Console.WriteLine("Player [SCRIPT] [--data DIR] [--game-port N] [--platform N] [--guide] [--level N] [--log]\n" + Commands.Help);
                        return 0;
                    default: script = args[i]; break;
                }
            }

            // The phone's log: errors always, everything with --log.
            UnityEngine.Application.logMessageReceived += (message, stackTrace, type) =>
            {
                if (log || type == UnityEngine.LogType.Error || type == UnityEngine.LogType.Exception)
                    Console.Error.WriteLine("[" + type + "] " + message + (type == UnityEngine.LogType.Exception ? "\n" + stackTrace : ""));
            };
            GameBoot boot = GameBoot.Start(data, gamePort, platform);
            // The game server's setting: new roles start at the guide's first step.
            boot.Game.NewRolesStartTheGuide = guide;
            // The game server's setting: the level new roles start at.
            boot.Game.NewRolesLevel = level;
            // The phone's text messages (verification codes), as the player would read them.
            boot.Login.TextSent += (phone, text) => Console.WriteLine("[text to " + phone + "] " + text);
            var commands = new Commands(boot, Console.Out, true);
            TextReader input = script != null ? new StreamReader(script) : Console.In;
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (script != null)
                    Console.WriteLine("> " + line);
                if (!commands.Run(line))
                    break;
            }
            boot.Stop();
            return 0;
        }
    }
}
