using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>Plays the example's scenes through its commands, as a player would.</summary>
public class Play
{
    public readonly string save = Path.Combine(Path.GetTempPath(), "pet-test-" + Guid.NewGuid().ToString("N"));
    public Player player = new Player();
    public List<string> screen;

    /// <summary>A new game, or with returning: one played and quit, then started again.</summary>
    public Play(bool returning = false)
    {
        screen = player.Start(save);
        if (!returning) return;
        player.Quit();
        Restart();
    }

    public List<string> Restart()
    {
        player = new Player();
        return screen = player.Start(save);
    }

    public List<string> Do(params string[] commands)
    {
        return screen = commands.SelectMany(c => player.Do(c)).ToList();
    }
}
