// The start: plays the engine's part. It lists the scenes, opens build index 0, steps frames and
// turns typed commands (one a line) into the player's input; at the end of its input it exits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Engine.Log = Console.Out;
        // A fixed seed makes each run of the same input play the same game.
        UnityEngine.Random.InitState(2026);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zombie-example-" + Guid.NewGuid().ToString("N"));
        try
        {
            Game.Install();
            Engine.LoadScene(0);
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
                if (!Game.Command(line))
                    Console.Error.WriteLine("? " + line);
        }
        finally
        {
            if (Directory.Exists(Application.persistentDataPath))
                Directory.Delete(Application.persistentDataPath, true);
        }
    }
}
