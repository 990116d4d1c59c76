/*
 * Calls PlayerData's time-away arithmetic directly on a game that was started, quit and started
 * again. It checks stat changes over given hours, the cap on long absences, the stat limits and
 * the daily payment flags. The Data helper keeps no Play, only the PlayerData instance that the
 * start set up.
 */
using System;
using Xunit;

public class TimeAwayTests
{
    static PlayerData Data(bool returning = true)
    {
        new Play(returning);
        return PlayerData.instance;
    }

    [Fact]
    public void TimeAwayAsleepRestoresEnergyAndWakesThePetAtAThousand()
    {
        PlayerData data = Data();
        data.isSleeping = true;
        // Two hours asleep take health to 460 and energy to 650; five more push energy to the 1000
        // cap, which ends sleep and sets the general button back to Dormir.
        data.LoadPassedTimeStatus(2);
        Assert.Equal(460, data.salud, 1);
        Assert.Equal(650, data.energia, 1);
        Assert.True(data.isSleeping);
        data.LoadPassedTimeStatus(5);
        Assert.Equal(1000, data.energia, 1);
        Assert.False(data.isSleeping);
        Assert.Equal("Dormir", GameManager.instance.generalUI.generalButton.GetComponent<GeneralButton>().title.text);
    }

    [Fact]
    public void TimeAwayOfMoreThanFifteenDaysCountsAsFiveHours()
    {
        PlayerData data = Data();
        data.lastSession = DateTime.Now.AddDays(-10);
        // Ten days count as their full 240 hours, but twenty days are held to 5 hours.
        Assert.Equal(240, data.GetTotalHoursPassed(), 1);
        data.lastSession = DateTime.Now.AddDays(-20);
        Assert.Equal(5, data.GetTotalHoursPassed(), 1);
    }

    [Fact]
    public void LimitToZeroKeepsHealthAboveEightyAndCapsOnlyThreeStats()
    {
        PlayerData data = Data();
        data.salud = 10;
        data.higiene = -5;
        data.estres = 1200;
        data.energia = 1200;
        data.hambre = 1200;
        // Health is raised to 80 rather than 0, hygiene, stress and energy are held within 0–1000,
        // and hunger is left at 1200.
        data.LimitToZero();
        Assert.Equal(80, data.salud);
        Assert.Equal(0, data.higiene);
        Assert.Equal(1000, data.estres);
        Assert.Equal(1000, data.energia);
        Assert.Equal(1200, data.hambre);
    }

    [Fact]
    public void TheDailyPayComesOnceADay()
    {
        PlayerData data = Data();
        data.paymentDone = true;
        data.lastDaySession = DateTime.Now.AddHours(-2);
        data.GetTotalHoursPassed();
        Assert.False(data.oneDayPassed);
        Assert.True(data.paymentDone);

        // After 25 hours since the last day session, oneDayPassed is set and paymentDone cleared;
        // a call straight after reports no new day again.
        data.lastDaySession = DateTime.Now.AddHours(-25);
        data.GetTotalHoursPassed();
        Assert.True(data.oneDayPassed);
        Assert.False(data.paymentDone);
        data.GetTotalHoursPassed();
        Assert.False(data.oneDayPassed);
    }
}
