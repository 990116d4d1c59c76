/*
 * Plays the game through Play's scripted input and checks the lines Play records in screen as well
 * as the PlayerData values. The input is presses of labelled buttons, taps and drags on named
 * objects, and waits in seconds. TakeSalary gives the starting balance the purchases draw on, and
 * GoTo moves to a zone by its number. Each test starts a returning player's session unless it
 * checks the first-run tutorial. A purchase's coins leave over about a second, so most purchases
 * are followed by a one-second wait before the balance is read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests
{
    [Fact]
    public void TheShopWalksDownToItemsAndBuysIntoPantryAndKit()
    {
        var play = new Play(returning: true);
        // The salary here is 250 coins: a 15-coin taco shows 245 after the first step of the
        // countdown and 235 once it ends.
        play.TakeSalary();
        play.Do("press Tienda", "press Comida");
        Assert.Contains("CategoriaName: Tacos", play.screen);
        Assert.Contains("ItemPrice: $15", play.Do("press Tacos"));
        Assert.Contains("CoinText: 245", play.Do("press Taco al pastor"));
        Assert.Contains("CoinText: 235", play.Do("wait 1"));
        Assert.Equal("Taco al pastor", PlayerData.instance.despensaItems.Single().name);

        // Two Regresar presses lead back far enough to open Farmacia. Vitamina C then takes the
        // balance from 235 to 205.
        play.Do("press Regresar", "press Regresar", "press Farmacia", "press Vitaminas", "press Vitamina C", "wait 1");
        Assert.Equal("Vitamina C", PlayerData.instance.botiquinItems.Single().name);
        Assert.Contains("CoinText: 205", play.screen);

        play.Do("press Regresar", "press Regresar", "press Minijuegos");
        Assert.Contains("ItemName: Flappy Ganso", play.screen);
        // At 205 coins the Flappy Ganso purchase is refused with the notmoney animation and the
        // balance stays the same.
        Assert.Contains("Coins does: notmoney", play.Do("press Flappy Ganso"));
        Assert.Equal(205, PlayerData.instance.totalCoins);

        play.Do("press Regresar", "press Muebles");
        // Muebles opens only the Proximamente notice, which Ok dismisses before Regaderas is
        // opened.
        Assert.Contains("[Proximamente opened]", play.screen);
        play.Do("press Ok", "press Regresar", "press Regaderas");
        Assert.Contains("ItemName: Regadera de lujo", play.screen);
        Assert.Contains("[Tienda closed]", play.Do("press Cerrar"));
    }

    [Fact]
    public void FeedingInThePantryFillsHungerUntilTheLastPortion()
    {
        var play = new Play(returning: true);
        play.TakeSalary();
        // The two bowls bought stack into one entry shown as x2. Each drag of Icon feeds one
        // portion: the first raises hunger to 85%, and the second empties the pantry and closes
        // the icon.
        play.Do("press Tienda", "press Comida", "press Fonda", "press Caldo de pollo", "wait 1", "press Caldo de pollo", "wait 1", "press Cerrar");
        Assert.Contains("ItemSelected: Caldo de pollo x2", play.screen);
        play.Do("drag Icon");
        Assert.Contains("HambreBar: 85%", play.screen);
        Assert.Contains("ItemSelected: Caldo de pollo", play.screen);
        play.Do("drag Icon");
        Assert.Contains("[Icon closed]", play.screen);
        Assert.Empty(PlayerData.instance.despensaItems);

        play.Do("press Tienda", "press Comida", "press Fonda", "press Caldo de pollo", "wait 1", "press Cerrar");
        // At full hunger, 1000, feeding is refused with the pet's No and the portion stays in the
        // pantry.
        PlayerData.instance.hambre = 1000;
        play.Do("drag Icon");
        Assert.Contains("Peje does: No", play.screen);
        Assert.Single(PlayerData.instance.despensaItems);

        // The item after the one eaten up takes its place in the selector.
        play.Do("press Tienda", "press Comida", "press Tacos", "press Taco al pastor", "wait 1", "press Taco de canasta", "wait 1", "press Cerrar");
        // Hunger and the nutritivo taste are set to zero so this drag is accepted instead of
        // refused as at full hunger.
        PlayerData.instance.hambre = 0;
        GameManager.instance.GetComponent<TasteControl>().nutritivo = 0;
        play.Do("drag Icon");
        Assert.Equal("ItemSelected: Taco al pastor", play.screen.Last(l => l.StartsWith("ItemSelected")));
    }

    [Fact]
    public void AConsultationGivesADiagnosisAndPrescriptionForFiftyCoins()
    {
        var play = new Play(returning: true);
        play.TakeSalary();
        // Zone 0 is the consultorio. The 50-coin fee takes 250 to 200, and about ten seconds after
        // Si the prescription opens.
        play.GoTo(0);
        play.Do("press Consulta");
        Assert.Contains("SiLabel: Si ($50)", play.screen);
        play.Do("press Si ($50)", "wait 1");
        Assert.Contains("CoinText: 200", play.screen);
        play.Do("wait 9.5");
        Assert.Contains("[Prescription opened]", play.screen);
        Assert.Contains(play.screen, l => l.StartsWith("Diagnostico: Le hemos detectado lo siguientes males:"));
        // Default health falls in grade 3, the medicine band, so the prescription names one of its
        // two medicines, quantity one.
        Assert.Contains(play.screen, l => l == "RecetaName: Antibiotico" || l == "RecetaName: Jarabe");
        Assert.Contains("RecetaQuantity: X1", play.screen);
        Assert.Equal(3, PlayerData.instance.isSick);
    }

    [Fact]
    public void WithTooFewCoinsTheConsultationGivesBackOnlyTheSelector()
    {
        var play = new Play(returning: true);
        // Without TakeSalary the 50-coin fee cannot be paid, so the consultation never starts and
        // isSick stays 0.
        play.GoTo(0);
        play.Do("press Consulta");
        play.Do("press Si ($50)", "wait 11");
        // Lines from the pet's animations are filtered out so the first four remaining lines can
        // be checked in this exact order.
        Assert.Equal(new[] { "[Confirmation closed]", "[ZoneSelector opened]", "ZoneTitle: Consultorio", "Coins does: notmoney" }, play.screen.Where(l => !l.StartsWith("Peje")).Take(4));
        Assert.DoesNotContain("[Prescription opened]", play.screen);
        Assert.Equal(0, PlayerData.instance.isSick);
    }

    [Fact]
    public void TakingThePrescribedMedicinesCompletesTheTreatment()
    {
        var play = new Play(returning: true);
        play.TakeSalary();
        play.GoTo(0);
        // 400 salud falls in the medicine band, so the consultation prescribes a single item,
        // which is read back afterwards.
        PlayerData.instance.salud = 400;
        play.Do("press Consulta", "press Si ($50)", "wait 11", "press CerrarReceta");
        string prescribed = PlayerData.instance.recetaItems.Single().name;
        // other is the medicine that was not prescribed. Buying it first and the prescribed one
        // twice leaves other shown in the selector.
        string other = prescribed == "Jarabe" ? "Antibiotico" : "Jarabe";
        play.Do("press Tienda", "press Farmacia", "press Medicinas", "press " + other, "wait 1", "press " + prescribed, "wait 1", "press " + prescribed, "wait 1", "press Cerrar");
        Assert.Equal("ItemSelected: " + other, play.screen.Last(l => l.StartsWith("ItemSelected")));
        // The medicine that was not prescribed is refused. ItemRight selects the prescribed one,
        // whose dose completes the treatment, and a second unit keeps it in the selector.
        Assert.Contains("Peje does: No", play.Do("drag Icon"));
        play.Do("press ItemRight", "drag Icon");
        Assert.Equal("ItemSelected: " + prescribed, play.screen.Last(l => l.StartsWith("ItemSelected")));
        Assert.Contains("NotificationTitle: Has completado el tratamiento", play.screen);
        // Pressing the notification restores health to 100% and clears isSick.
        play.Do("press Has completado el tratamiento");
        Assert.Contains("SaludBar: 100%", play.screen);
        Assert.Equal(0, PlayerData.instance.isSick);
    }

    [Fact]
    public void ABathNeedsSoapThenRinsesForTheShowersSeconds()
    {
        var play = new Play(returning: true);
        // Zone 5 holds the shower. Rinsing before soaping shows the advice. After the soap drag,
        // the default shower head rinses for more than 4.5 and at most 5.1 seconds before higiene
        // reaches 100%.
        play.GoTo(5);
        play.Do("press Bañar", "press Si", "press Enjuagar");
        Assert.Contains("AdviceText: Antes de enjuagar debes enjabonarlo primero", play.screen);
        play.Do("press Ok", "drag Icon", "press Enjuagar", "wait 4.5");
        Assert.DoesNotContain("HigieneBar: 100%", play.screen);
        play.Do("wait 0.6");
        Assert.Contains("HigieneBar: 100%", play.screen);
        Assert.Contains("GeneralButtonTitle: Bañar", play.screen);
        // After the bath the main camera is enabled again.
        Assert.True(GameManager.instance.GetComponent<CameraManager>().mainCam.enabled);
    }

    [Fact]
    public void ABoughtShowerHeadRinsesForItsOwnSeconds()
    {
        var play = new Play(returning: true);
        play.TakeSalary();
        // With the bought shower head the rinse ends after more than 2.9 and at most 3.1 seconds.
        play.Do("press Tienda", "press Regaderas", "press Regadera de lujo", "wait 1", "press Cerrar");
        play.GoTo(5);
        play.Do("press Bañar", "press Si", "drag Icon", "press Enjuagar", "wait 2.9");
        Assert.DoesNotContain("HigieneBar: 100%", play.screen);
        play.Do("wait 0.2");
        Assert.Contains("HigieneBar: 100%", play.screen);
    }

    [Fact]
    public void ASpeechPaysItsPointsOnTheResultAndMustWaitTwoHours()
    {
        var play = new Play(returning: true);
        play.GoTo(2);
        // The result notification arrives about ten seconds after Si, but gobierno stays at 500
        // until the notification is pressed, which pays the points.
        play.Do("press Discurso", "press Si", "wait 10.1");
        Assert.Contains("NotificationTitle: Resultado del discurso", play.screen);
        Assert.Equal(500, PlayerData.instance.gobierno, 1);
        play.Do("press Resultado del discurso");
        Assert.Contains(play.screen, l => l.StartsWith("StatusNotif: Gobierno +"));
        Assert.True(PlayerData.instance.gobierno > 600);
        // A second speech started at once is refused with the 120-minute wait.
        play.Do("press Discurso", "press Si");
        Assert.Contains(play.screen, l => l.StartsWith("NotificationText: Debes esperar 120 minutos para que tu "));
    }

    [Fact]
    public void SleepRaisesEnergyUntilThePetWakesAndASaveMadeAsleepStartsAsleep()
    {
        var play = new Play(returning: true);
        // Zone 4 holds the bed. Waking takes up to three seconds and plays wake exactly once.
        play.GoTo(4);
        play.Do("press Dormir", "press Si");
        Assert.Contains("GeneralButtonTitle: Despertar", play.screen);
        play.Do("press Despertar", "press Si", "wait 3");
        Assert.Single(play.screen, l => l == "Peje does: wake");
        Assert.Contains("GeneralButtonTitle: Dormir", play.screen);
        Assert.False(PlayerData.instance.isSleeping);
        float energia = PlayerData.instance.energia;
        // At 900 energia sleep is refused with No, and no nightmare plays in the following 50
        // seconds. The saved energy is restored afterwards.
        PlayerData.instance.energia = 900;
        Assert.Contains("Peje does: No", play.Do("press Dormir", "press Si"));
        Assert.DoesNotContain("Peje does: nightmare", play.Do("wait 50"));
        PlayerData.instance.energia = energia;

        // Ten seconds asleep raise energia into the range 750 to 780. Quitting and restarting from
        // a save made asleep starts asleep in zone 4, and the pet wakes within another ten
        // seconds.
        play.Do("press Dormir", "press Si", "wait 10");
        Assert.InRange(PlayerData.instance.energia, 750, 780);
        play.player.Quit();
        play.Restart();
        Assert.Contains("GeneralButtonTitle: Despertar", play.screen);
        Assert.Equal(4, GameManager.instance.currentZone);
        play.Do("wait 10");
        Assert.Contains("Peje does: wake", play.screen);
        Assert.Contains("GeneralButtonTitle: Dormir", play.screen);
    }

    [Fact]
    public void ThePetReactsToTapsOnItselfAndOnTheRoomsObjects()
    {
        var play = new Play(returning: true);
        // Taps on the pet's body and head play a smallHit animation. Taps on room objects open
        // their actions: the bed asks about sleeping, the shower asks about a bath, and the
        // consultorio starts the waiting screen.
        Assert.Contains("Peje does: smallHit", play.Do("tap Body"));
        Assert.Contains(play.Do("tap Head"), l => l.StartsWith("Peje does: smallHit"));
        Assert.Contains(play.Do("tap Bed"), l => l.StartsWith("ConfirmationTitle: ¿Quieres dormir a tu "));
        play.Do("press No");
        // Two taps on the bed followed by Si still lay the pet down only once.
        Assert.Single(play.Do("tap Bed", "tap Bed", "press Si"), l => l == "Peje does: lay");
        play.Do("press Despertar", "press Si", "wait 3");
        Assert.Contains(play.Do("tap Shower"), l => l.StartsWith("ConfirmationTitle: ¿Quieres darle un baño a tu "));
        play.Do("press No");
        // Tapping the faucet without soap shows the same advice as rinsing first in the bath.
        Assert.Contains("AdviceText: Antes de enjuagar debes enjabonarlo primero", play.Do("tap Faucet"));
        Assert.Contains("WaitingTitle: En consulta...", play.Do("press Ok", "tap Consultorio"));
        // A new Play without returning: true opens the tutorial.
        Assert.Contains("[Tutorial opened]", new Play().screen);
    }
}
