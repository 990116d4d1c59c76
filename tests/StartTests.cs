/*
 * Starts games through the Play helper and checks the first screen, what a quit saves and how the
 * next start charges the time away. Also covers zone navigation, the status sheet, the first
 * salary, pause reminders and the confirmation and advice panels. Each test builds its own Play;
 * with returning, the game has already been played, quit and started again before the test begins.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void ANewGameStartsInTheGameSceneWithTheDefaults()
    {
        var play = new Play();
        Assert.Equal("== Game ==", play.screen[0]);
        Assert.Contains("[Tutorial opened]", play.screen);
        Assert.Contains("CoinText: 0", play.screen);
        Assert.Contains("Nivel: 1", play.screen);
        Assert.Contains("Sueldo: Sueldo Actual: $250", play.screen);
        foreach (string bar in new[] { "SaludBar: 50%", "HigieneBar: 60%", "EstresBar: 65%", "EnergiaBar: 45%", "GobiernoBar: 50%", "HambreBar: 70%" })
            Assert.Contains(bar, play.screen);
    }

    [Fact]
    public void QuittingSavesAndTheNextStartTakesTheTimeAwayOffTheBars()
    {
        var play = new Play();
        // Collects the first salary before quitting, so the saved coins are 250 and the restart is
        // checked against that.
        play.Do("wait 1.5", "press Notification", "wait 1");
        play.player.Quit();

        // The save is a BinaryFormatter file in the Play's own temp folder; moving lastSession two
        // hours back makes the next start see two hours away.
        string file = Path.Combine(play.save, "gamesave.save");
        var formatter = new BinaryFormatter();
        SaveData data;
        using (var stream = File.OpenRead(file)) data = (SaveData)formatter.Deserialize(stream);
        data.lastSession = DateTime.Now.AddHours(-2);
        using (var stream = File.Create(file)) formatter.Serialize(stream, data);

        play.Restart();
        Assert.Contains("CoinText: 250", play.screen);
        Assert.DoesNotContain("[Tutorial opened]", play.screen);
        // Two hours take Salud from 50% to 46% and Hambre from 70% to 60%, that is 2 and 5 points
        // of the bar per hour.
        Assert.Contains("SaludBar: 46%", play.screen);
        Assert.Contains("HambreBar: 60%", play.screen);
    }

    [Fact]
    public void TheArrowsMoveThroughTheSixZones()
    {
        var play = new Play(returning: true);
        Assert.Contains("ZoneTitle: Cocina", play.screen);
        string[] titles = { "Balcón Presidencial", "Área recreativa", "Habitación", "Baño" };
        string[] buttons = { "Discurso", "Jugar", "Dormir", "Bañar" };
        // The game starts on Cocina, zone 1; four right presses reach zone 5, which has no right
        // arrow, and GoTo(0) reaches Consultorio, which has no left arrow.
        for (int zone = 0; zone < 4; zone++)
        {
            play.Do("wait 1", "press ZoneRight");
            Assert.Contains("ZoneTitle: " + titles[zone], play.screen);
            Assert.Contains("GeneralButtonTitle: " + buttons[zone], play.screen);
        }
        Assert.Contains("No button \"ZoneRight\" on screen.", play.Do("wait 1", "press ZoneRight"));
        play.GoTo(0);
        Assert.Contains("ZoneTitle: Consultorio", play.screen);
        Assert.Contains("GeneralButtonTitle: Consulta", play.screen);
        Assert.Contains("No button \"ZoneLeft\" on screen.", play.Do("wait 1", "press ZoneLeft"));
    }

    [Fact]
    public void TheStatusSheetShowsThePlayersNumbers()
    {
        var play = new Play();
        play.Do("press Estado");
        Assert.Contains("[StatusWindow opened]", play.screen);
        // The next salary shows as 280 against the current 250, and hunger as 700 of 1000, the
        // value the bar shows as 70%.
        Assert.Contains("SheetSueldoSig: 280", play.screen);
        Assert.Contains("SheetXp: 0 / 2000", play.screen);
        Assert.Contains("SheetHambre: 700 / 1000", play.screen);
        Assert.Contains("SheetHumor: Normal", play.screen);
        Assert.Contains("[StatusWindow closed]", play.Do("press CloseEstado"));
    }

    [Fact]
    public void TheFirstSalaryIsPaidInStepsWhenItsNotificationIsTapped()
    {
        var play = new Play();
        // After 1.5 seconds the notification is up; tapping it pays 10 coins at once and the rest
        // within the next second, reaching 250.
        play.Do("wait 1.5");
        Assert.Contains("NotificationTitle: Sueldo $250", play.screen);
        play.Do("press Sueldo $250");
        Assert.Contains("[NotificationPanel closed]", play.screen);
        Assert.Contains("CoinText: 10", play.screen);
        Assert.Contains("CoinText: 250", play.Do("wait 1"));
    }

    [Fact]
    public void PausingSchedulesRemindersAndResumingClearsThem()
    {
        var play = new Play();
        play.Do("pause");
        // Each reminder line reads "reminder in <minutes> ...", so word 2 of the hygiene line is
        // its delay in minutes, allowed down to 71 hours.
        Assert.Equal(3, play.screen.FindAll(l => l.StartsWith("reminder in")).Count);
        string higiene = play.screen.Single(l => l.EndsWith("Puff - Nejesito bañarme!"));
        // Hygiene at 600 runs out in 72 hours.
        Assert.True(int.Parse(higiene.Split(' ')[2]) >= 71 * 60);
        // Pausing also writes the save file into the Play's temp folder.
        Assert.True(File.Exists(Path.Combine(play.save, "gamesave.save")));
        Assert.Contains("reminders cleared", play.Do("resume"));
    }

    [Fact]
    public void ConfirmationsAndAdviceCloseAsTheyShould()
    {
        var play = new Play(returning: true);
        // Zone 5 is Baño; its confirmation hides the zone selector, and answering No brings the
        // selector back.
        play.GoTo(5);
        play.Do("press Bañar");
        Assert.Contains("[Confirmation opened]", play.screen);
        Assert.Contains("[ZoneSelector closed]", play.screen);
        play.Do("press No");
        Assert.Contains("[Confirmation closed]", play.screen);
        Assert.Contains("[ZoneSelector opened]", play.screen);
        // Pressing Enjuagar before the soap step is refused with an advice panel that Ok closes.
        play.Do("press Bañar", "press Si", "press Enjuagar");
        Assert.Contains("AdviceText: Antes de enjuagar debes enjabonarlo primero", play.screen);
        Assert.Contains("[Advice closed]", play.Do("press Ok"));
    }
}
