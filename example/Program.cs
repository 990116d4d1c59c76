using System;
using System.IO;

/// <summary>
/// Starts the game and plays it from commands on standard input, one a line; prints the screen.
/// The save folder is save/ under the current folder unless GAME_SAVE_DIR names another.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string saveFolder = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
        if (string.IsNullOrEmpty(saveFolder)) saveFolder = Path.Combine(Directory.GetCurrentDirectory(), "save");
        var player = new Player();
        Print(player.Start(saveFolder));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Print(player.Do(line));
        player.Quit();
    }

    static void Print(System.Collections.Generic.List<string> lines)
    {
        foreach (string l in lines) Console.WriteLine(l);
    }
}
