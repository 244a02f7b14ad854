// The console host: does the Unity player's part for the game's scripts. It registers the scene
// builders, loads the first scene and reads one command a line from standard input.
using System;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "MainScreen", prefs = null;
        int seed = 0;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string value = args[i + 1];
            switch (args[i])
            {
                case "--scene": scene = value; break;
                case "--prefs": prefs = value; break;
                case "--screen":
                    var size = value.Split('x');
                    Screen.width = int.Parse(size[0]);
                    Screen.height = int.Parse(size[1]);
                    break;
                case "--platform": Application.platform = Enum.Parse<RuntimePlatform>(value); break;
                case "--seed": seed = int.Parse(value); break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        Host.Start(scene, prefs, seed);
        string line;
        while ((line = Console.ReadLine()) != null)
            Host.Run(line);
        return 0;
    }
}
