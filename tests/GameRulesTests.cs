/*
 * Checks game rules by setting PlayerData values directly and calling the managers, after new
 * Play(returning: true) has started a returning player's session. The rules covered are the health
 * bands behind diagnoses and prescriptions, taste saturation, the stepped coin countdown on
 * purchases, speech results and their spacing, the sleep cap, levelling from XP, and the order in
 * which bars decide the mood. Play also builds the instances the tests read, such as GameData,
 * PlayerData, GameManager and HealthControl.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameRulesTests
{
    [Fact]
    public void HealthBandsGiveTheDiagnosisGradeAndPrescription()
    {
        new Play(returning: true);
        GameData data = GameData.instance;
        (float salud, int grade, string[] kind)[] bands =
        {
            (900, 0, new string[0]),
            (850, 1, data.farmacia_vitaminas.Select(i => i.name).ToArray()),
            (700, 2, data.farmacia_remedios.Select(i => i.name).ToArray()),
            (500, 3, data.farmacia_medicinas.Select(i => i.name).ToArray()),
            (250, 4, data.farmacia_vacunas.Select(i => i.name).ToArray()),
        };
        // isSick and recetaItems are reset before each band, so each result comes from that salud
        // value alone. Grade 0 prescribes nothing, grades 1 to 3 each prescribe one item from
        // their pharmacy list, and grade 4 prescribes one or two vaccines.
        foreach (var band in bands)
        {
            PlayerData.instance.salud = band.salud;
            PlayerData.instance.isSick = 0;
            PlayerData.instance.recetaItems.Clear();
            HealthControl.instance.CheckHealthStatus();
            Assert.Equal(band.grade, PlayerData.instance.isSick);
            Assert.All(PlayerData.instance.recetaItems, i => Assert.Contains(i.name, band.kind));
            // The allowed count is 0 to 0 for grade 0, 1 to 2 for grade 4, and exactly 1 for the
            // others.
            Assert.InRange(PlayerData.instance.recetaItems.Count, band.grade == 0 ? 0 : 1, band.grade == 4 ? 2 : band.grade == 0 ? 0 : 1);
        }
        // 950 lies above the healthiest band, so the diagnosis text tells the player the pet is
        // well.
        Assert.EndsWith(" está bien, regrese pronto", Check(950));
    }

    static string Check(float salud)
    {
        PlayerData.instance.salud = salud;
        HealthControl.instance.CheckHealthStatus();
        return PlayerData.instance.currentDiagnostic;
    }

    [Fact]
    public void ATasteSaturatesBeforeItPassesAHundredAndHighFillsCostHealth()
    {
        new Play(returning: true);
        TasteControl taste = GameManager.instance.GetComponent<TasteControl>();
        float salud = PlayerData.instance.salud;
        int accepted = 0, hurting = 0;
        // Saturate returns false while the taste still accepts a portion. The loop counts the
        // accepted portions and how many of them left agua at 80 or more.
        while (!taste.Saturate(FoodTypes.Agua))
        {
            accepted++;
            if (taste.agua >= 80) hurting++;
        }
        // Saturation comes after three to six portions, before agua passes 100. Saturating agua
        // leaves Dulce unsaturated.
        Assert.InRange(taste.agua, 71, 100);
        Assert.InRange(accepted, 3, 6);
        // Each portion that left agua at 80 or more costs 40 salud. For example, two such portions
        // mean salud ends 80 lower, compared to one decimal place.
        Assert.Equal(salud - 40 * hurting, PlayerData.instance.salud, 1);
        Assert.False(taste.Saturate(FoodTypes.Dulce));
    }

    [Fact]
    public void CoinsLeaveInEvenStepsAndAPurchaseBeyondTheTotalIsRefused()
    {
        var play = new Play(returning: true);
        PlayerData.instance.totalCoins = 100;
        CoinDisplay coins = GameManager.instance.coinMan;
        // A 35-coin purchase from 100 shows 93 after the first frame, which is a 7-coin step, and
        // reaches 65 after five steps within the second.
        Assert.True(coins.TryToBuy(35));
        Assert.Contains("CoinText: 93", play.Do("wait 0.01"));
        Assert.Contains("CoinText: 65", play.Do("wait 1"));
        // 66 is more than the 65 left, so the purchase is refused with the notmoney animation and
        // the total does not change. Exactly 65 is accepted and brings it to 0.
        Assert.False(coins.TryToBuy(66));
        Assert.Contains("Coins does: notmoney", play.Do("wait 0.01"));
        Assert.Equal(65, PlayerData.instance.totalCoins);
        Assert.True(coins.TryToBuy(65));
        play.Do("wait 1");
        Assert.Equal(0, PlayerData.instance.totalCoins);

        // A second purchase during the countdown counts the coins already on their way out.
        PlayerData.instance.totalCoins = 100;
        // The countdown of 35 is still running when the next tries come. 100 minus the 35 pending
        // leaves 65, so 66 is refused and 30 fits, which ends at 35.
        Assert.True(coins.TryToBuy(35));
        play.Do("wait 0.01");
        Assert.False(coins.TryToBuy(66));
        Assert.True(coins.TryToBuy(30));
        play.Do("wait 1");
        Assert.Equal(35, PlayerData.instance.totalCoins);
    }

    [Fact]
    public void SpeechResultsFollowThePointBandsAndSpeechesComeTwoHoursApart()
    {
        new Play(returning: true);
        NotificationManager notifications = GameManager.instance.generalUI.notifications;
        // Sends the speech result notification for the given points and returns the text of its
        // description.
        string Result(float points)
        {
            notifications.SendSpeechResultNotification(points);
            return notifications.notification.desc.text;
        }
        // Points up to 100 give a poor result, above 100 up to 200 a fair one, and above 200 an
        // excellent one. 100.5 and 200.5 test the two boundaries.
        Assert.Contains(" fué muy pobre,", Result(100));
        Assert.Contains(" no estuvo mal pero puede mejorar,", Result(100.5f));
        Assert.Contains(" no estuvo mal pero puede mejorar,", Result(200));
        Assert.StartsWith("Excelente discurso de tu ", Result(200.5f));

        // CanGiveSpeech needs 120 minutes since lastDiscursoSession: 119 minutes is refused and
        // 121 is allowed.
        PlayerData.instance.lastDiscursoSession = DateTime.Now.AddMinutes(-119);
        Assert.False(PlayerData.instance.CanGiveSpeech());
        PlayerData.instance.lastDiscursoSession = DateTime.Now.AddMinutes(-121);
        Assert.True(PlayerData.instance.CanGiveSpeech());
    }

    [Fact]
    public void SleepIsRefusedFromNineHundredEnergy()
    {
        new Play(returning: true);
        // At 899 energia the pet falls asleep. WakeUp clears that state so the second attempt
        // starts awake, and at 900 sleep is refused.
        PlayerData.instance.energia = 899;
        GameManager.instance.Sleep();
        Assert.True(PlayerData.instance.isSleeping);
        GameManager.instance.WakeUp();
        PlayerData.instance.energia = 900;
        GameManager.instance.Sleep();
        Assert.False(PlayerData.instance.isSleeping);
    }

    [Fact]
    public void XpFromTheBarsRaisesTheLevelAtItsThreshold()
    {
        var play = new Play(returning: true);
        GameObject level = GameObject.Find("Level");
        level.SetActive(false);
        level.SetActive(true);
        // 2098 Gobierno XP keeps level 1 and 2 more reach level 2, so the threshold lies above
        // 2098 and at most 2100. After the level-up the salary is 280 and totalXp is between 1 and
        // 2.
        PlayerData.instance.AddToStatus(2098, StatusTypes.Gobierno);
        Assert.Equal(1, PlayerData.instance.currentLvl);
        PlayerData.instance.AddToStatus(2, StatusTypes.Gobierno);
        Assert.Equal(2, PlayerData.instance.currentLvl);
        Assert.Equal(280, PlayerData.instance.currentSueldo);
        Assert.InRange(PlayerData.instance.totalXp, 1, 2);
        // The level-up screen, with the new salary and level, shows only after a frame has run.
        play.Do("wait 0.01");
        Assert.Contains("[LevelUpScreen opened]", play.screen);
        Assert.Contains("LevelUpSalario: $280", play.screen);
        Assert.Contains("Nivel: 2", play.screen);
    }

    [Fact]
    public void TheMoodFollowsTheBarsInItsOrder()
    {
        var play = new Play(returning: true);
        PejeHumorManager humor = GameManager.instance.peje.humor;
        PlayerData p = PlayerData.instance;
        // With all six bars at 700 the mood is Feliz. Lowering bars one at a time shows their
        // priority: low estres gives Enojado, low energia overrides it with Soñoliento, and low
        // salud overrides both with Enfermo.
        p.salud = p.higiene = p.hambre = p.gobierno = p.energia = p.estres = 700;
        Assert.Equal(HumorStates.Feliz, humor.CheckState());
        p.estres = 300;
        Assert.Equal(HumorStates.Enojado, humor.CheckState());
        p.energia = 300;
        Assert.Equal(HumorStates.Soñoliento, humor.CheckState());
        p.salud = 300;
        Assert.Equal(HumorStates.Enfermo, humor.CheckState());
        // salud, energia and estres at 500 with the others at 700 give Normal. Once set, that mood
        // plays one of the two idle animations within 20 seconds.
        p.salud = p.energia = p.estres = 500;
        Assert.Equal(HumorStates.Normal, humor.CheckState());
        humor.SetState();
        Assert.Contains(play.Do("wait 20"), l => l == "Peje does: idleFoot" || l == "Peje does: idleTurn");
    }
}
