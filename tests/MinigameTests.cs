/*
 * Plays the five minigames through Play's scripted input, starting from the minigame menu opened
 * in zone 3. A game's record is -1 while it is locked and becomes 0 once it is bought, so Start
 * sets the chosen record to 0 to open any game. Start then waits out the 1.2-second move to the
 * rules screen and presses Jugar. The tests check the scores, the end screens, the coins picked up
 * and the records saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MinigameTests
{
    /// <summary>A returning player opens the minigame menu in zone 3 and picks a game.</summary>
    static Play Menu()
    {
        var play = new Play(returning: true);
        play.GoTo(3);
        play.Do("press Jugar");
        return play;
    }

    static Play Start(int game, string title)
    {
        Play play = Menu();
        // game is counted from 1, so game - 1 is its index among the records.
        PlayerData.instance.minigameRecords[game - 1].intScore = 0;
        play.Do("press " + title, "wait 1.2", "press Jugar");
        return play;
    }

    [Fact]
    public void TheMenuSellsALockedGameOnlyForEnoughCoins()
    {
        Play play = Menu();
        Assert.Contains("[Candado4 opened]", play.screen);
        // Tren Maya costs 200. Without the salary the purchase is refused and the record stays -1.
        play.Do("press Tren Maya");
        Assert.Contains("PrecioMinijuego: $200", play.screen);
        Assert.Contains("Coins does: notmoney", play.Do("press Comprar"));
        Assert.Equal(-1, PlayerData.instance.minigameRecords[3].intScore);

        play.Do("press Cancelar");
        play.TakeSalary();
        float higiene = PlayerData.instance.higiene, energia = PlayerData.instance.energia;
        // With the 250-coin salary the purchase leaves 50 coins, sets the record to 0 and costs 20
        // higiene and 30 energia, then the game scene loads.
        play.Do("press Tren Maya", "press Comprar");
        Assert.Contains("[Candado4 closed]", play.screen);
        Assert.Equal(0, PlayerData.instance.minigameRecords[3].intScore);
        Assert.Equal(higiene - 20, PlayerData.instance.higiene, 1);
        Assert.Equal(energia - 30, PlayerData.instance.energia, 1);
        Assert.Contains("== minigame4 ==", play.Do("wait 1.2"));
        Assert.Contains("CoinText: 50", play.screen);
    }

    [Fact]
    public void CatchingHeartsScoresUntilABulletEndsTheGame()
    {
        Play play = Menu();
        // A record of 3 shows on the rules screen. Four hearts beat it, so NuevoRecord opens and 4
        // is saved.
        PlayerData.instance.minigameRecords[0].intScore = 3;
        play.Do("press Abrazos no balazos", "wait 1.2");
        Assert.Contains("ReglasTitulo: Abrazos no balazos", play.screen);
        Assert.Contains("Record: 3", play.screen);
        play.Do("press Jugar");
        for (int i = 1; i <= 4; i++)
        {
            play.WaitFor("Corazon");
            Assert.Contains("Puntos: " + i, play.Do("meet Canasta Corazon"));
        }
        play.WaitFor("Moneda");
        // A caught coin adds one coin to the balance. A caught bullet ends the game.
        play.Do("meet Canasta Moneda");
        Assert.Contains("CoinText: 1", play.screen);
        play.Do("meet Canasta Bala");
        Assert.Contains("PuntajeFinal: 4", play.screen);
        Assert.Contains("[NuevoRecord opened]", play.screen);
        Assert.Equal(4, PlayerData.instance.minigameRecords[0].intScore);
        Assert.Contains("Record: 4", play.Do("press Repetir", "wait 1.2"));
        play.Do("press Jugar");
        play.WaitFor("Bala");
        // From the end screen Palacio goes back to the main Game scene.
        Assert.Contains("== Game ==", play.Do("meet Canasta Bala", "press Palacio", "wait 1.2"));
    }

    [Fact]
    public void SquashingBugsScoresAndABeanOrAnEscapedBugEndsTheGame()
    {
        Play play = Start(2, "Frijol sin gorgojo");
        // Tapping a bug scores a point and plays smash. Tapping a bean ends the game and saves 1
        // as the record.
        play.WaitFor("Bicho");
        play.Do("tap Bicho");
        Assert.Contains("Puntos: 1", play.screen);
        Assert.Contains("Gorgojo does: smash", play.screen);
        play.WaitFor("Frijol");
        play.Do("tap Frijol");
        Assert.Contains("[FinDelJuego opened]", play.screen);
        Assert.Equal(1, PlayerData.instance.minigameRecords[1].intScore);

        // Left alone for 15 seconds, the game also ends, with 0 points.
        play.Do("press Repetir", "wait 1.2", "press Jugar", "wait 15");
        Assert.Contains("PuntajeFinal: 0", play.screen);
    }

    [Fact]
    public void BattingScoresAndThreeStrikesEndTheGame()
    {
        Play play = Start(3, "La Pejemoña");
        play.WaitFor("Pelota");
        // A swing 0.1 seconds before the ball meets the bat scores, but a swing 0.3 seconds before
        // does not. Thirty seconds of misses then give the third strike.
        play.Do("key H", "wait 0.1", "meet Bate Pelota");
        Assert.Contains("Puntos: 1", play.screen);
        play.WaitFor("Pelota");
        play.Do("key H", "wait 0.3", "meet Bate Pelota");
        Assert.DoesNotContain("Puntos: 2", play.screen);
        play.Do("wait 30");
        Assert.Contains("[Strike3 opened]", play.screen);
        Assert.Contains("PuntajeFinal: 1", play.screen);
        Assert.Contains("Peje does: defeat", play.screen);
    }

    [Fact]
    public void TheTrainCollectsPiecesAndATreeEndsTheGame()
    {
        Play play = Start(4, "Tren Maya");
        // Each piece adds a point and a wagon, and swipe up queues Up as the next direction.
        play.Do("meet Tren Pieza", "meet Tren Pieza");
        Assert.Contains("Puntos: 2", play.screen);
        Assert.Equal(2, Object.FindObjectsOfType<SnakeTail>().Length);
        play.Do("swipe up");
        Assert.Equal(SnakeDirection.Up, Object.FindObjectsOfType<SnakePart>().Single().nextDir);
        // Hitting a tree ends the game with timeScale at 0 until Palacio leaves the game, which
        // restores 1.
        play.Do("meet Tren Arbol1");
        Assert.Contains("PuntajeFinal: 2", play.screen);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("== Game ==", play.Do("press Palacio", "wait 1.2"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheGooseFliesScoresThroughGapsAndAGooseEndsTheGame()
    {
        Play play = Start(5, "Flappy Ganso");
        Assert.Contains("Ganso does: fly", play.Do("tap Ganso"));
        // A gap passed after 2.1 seconds of play scores a point, and a coin adds to the balance.
        // Touching the upper goose ends the game, and its score of 1 becomes the record.
        play.Do("wait 2.1", "meet Ganso Hueco");
        Assert.Contains("Puntos: 1", play.screen);
        play.Do("meet Ganso Moneda");
        Assert.Contains("CoinText: 1", play.screen);
        play.Do("meet Ganso GansoArriba");
        Assert.Contains("PuntajeFinal: 1", play.screen);
        Assert.Equal(1, PlayerData.instance.minigameRecords[4].intScore);
    }
}
