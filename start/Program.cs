using System;
using System.IO;

namespace SeltaVel.Modding.Start
{
    // The start: boots the modding subsystem on a game folder as the game does, opens the mod editor, then runs one engine
    // frame for each line of standard input and prints the controls that frame drew. Logging goes to standard error.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: SeltaVel.Modding.Start <game folder>   (then one input line a frame on standard input)");
                return 2;
            }

            GameFrame.Boot(args[0]);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                foreach (string drawn in GameFrame.Run(line))
                {
                    Console.WriteLine(drawn);
                }
                Console.WriteLine("---");
                if (GameFrame.RestartRequested)
                {
                    Console.WriteLine("Restarting the game");
                    GameFrame.Boot(args[0]);
                }
            }
            return 0;
        }
    }
}
