using System;
using System.IO;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// Starts the game: the saved data goes to the folder given as the first argument, else to the
    /// user's local application data folder; then one command a line from standard input.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataFolder = args.Length > 0 ? args[0]
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrawCarGame");
            CommandRunner runner = CommandRunner.Start(dataFolder, Environment.TickCount, Console.Out);
            string line;
            while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                runner.Execute(line);
            }
        }
    }
}
