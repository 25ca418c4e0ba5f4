using System;

namespace Host
{
    /// <summary>
    /// The start: opens the game at the intro scene, as a phone would, then reads commands from
    /// standard input, one a line (wait S, call Type Method [arg...], key KeyCode, show).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            GameHost.Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                GameHost.Execute(line, Console.Out);
                if (UnityEngine.Application.quitRequested)
                {
                    Console.Out.WriteLine("quit");
                    break;
                }
            }
            return 0;
        }
    }
}
