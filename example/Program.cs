// The start: plays the engine's part. It builds the scene "MainMenu", runs a first frame, then
// takes commands typed on standard input.
using System;
using UnityEngine;

public static class Program
{
    // Loads the game; prefs names the saved-progress file (null keeps the user's own).
    public static CommandReader Start(int? seed, string prefs, System.IO.TextWriter output)
    {
        if (prefs != null) Host.PrefsFile(prefs);
        if (seed.HasValue) Host.Seed(seed.Value);
        SceneBuilder.Register();
        Host.Start(SceneBuilder.MainMenu);
        CommandReader reader = new CommandReader(output);
        reader.Frame();
        return reader;
    }

    public static void Main(string[] args)
    {
        int? seed = null;
        string prefs = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else if (args[i] == "--prefs") prefs = args[++i];
        }
        Start(seed, prefs, Console.Out).Run(Console.In);
        PlayerPrefs.Save();
    }
}
