// The start: does Unity's part for the game's scripts. It builds each scene in code, runs frames and turns typed
// commands into what the player's input and the physics would cause.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        PlayerPrefs.File = args.Length > 0 ? args[0] : "prefs.txt";
        Scenes.Register();
        Engine.LoadNow(1);
        Engine.Frame();
        PlayerPrefs.Save();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            try { Commands.Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            PlayerPrefs.Save();
        }
    }
}
