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

    /// <summary>Takes the salary that the start's notification offers.</summary>
    public List<string> TakeSalary() { return Do("wait 1.5", "press Notification", "wait 1"); }

    /// <summary>Walks with the zone arrows to the given zone.</summary>
    public List<string> GoTo(int zone)
    {
        var seen = new List<string>();
        while (GameManager.instance.currentZone != zone)
            seen.AddRange(Do("wait 1", GameManager.instance.currentZone < zone ? "press ZoneRight" : "press ZoneLeft"));
        return screen = seen;
    }

    /// <summary>Lets time pass until an object of that name is on screen.</summary>
    public void WaitFor(string name)
    {
        for (int i = 0; i < 100 && UnityEngine.GameObject.Find(name) == null; i++) player.Do("wait 0.1");
    }

    public List<string> Do(params string[] commands)
    {
        screen = commands.SelectMany(c => player.Do(c)).ToList();
        Xunit.Assert.Empty(UnityEngine.Engine.exceptions);
        return screen;
    }
}
