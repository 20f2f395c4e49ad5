/*
 * Picks the save folder from GAME_SAVE_DIR, else a fishing-game folder under local application
 * data. It then prints engine log messages to the console, sets up and boots the game, and runs
 * typed commands from standard input.
 */
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
        if (string.IsNullOrEmpty(save))
            save = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "fishing-game");
        int width = 960, height = 540;
        // Only exactly two arguments replace the 960 by 540 default, and int.Parse throws on a
        // word that is not a number.
        if (args.Length == 2) { width = int.Parse(args[0]); height = int.Parse(args[1]); }
        Application.logMessageReceived += (message, stack, type) =>
            Console.WriteLine(type == LogType.Log ? "log: " + message : type.ToString().ToLowerInvariant() + ": " + message);
        Host.SetUp(save, width, height);
        Host.Boot();
        return Host.Run(Console.In, Console.Out);
    }
}
