/*
 * Checks minigame rules by calling the game objects directly, after a Play has set up PlayerData
 * and, where a game is needed, opened it from the zone 3 menu. The rules covered are PlayerData's
 * record keeping, the goose game's speed-up on every fifth point, and how the train head queues
 * quarter turns, applies them at its next step and ends past the border.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MinigameRulesTests
{
    [Fact]
    public void ARecordIsKeptOnlyWhenMatchedOrBeaten()
    {
        new Play();
        PlayerData data = PlayerData.instance;
        // The first score is stored even though the call returns false. After that, true means the
        // record was matched or beaten, and a lower score keeps the old record.
        Assert.False(data.CheckMinigameScore(2, 0));
        Assert.Equal(2, data.minigameRecords[0].intScore);
        Assert.False(data.CheckMinigameScore(1, 0));
        Assert.Equal(2, data.minigameRecords[0].intScore);
        Assert.True(data.CheckMinigameScore(2, 0));
        Assert.True(data.CheckMinigameScore(7, 0));
        Assert.Equal(7, data.minigameRecords[0].intScore);
        // An index past the end of the list grows it to hold index 20, giving 21 records.
        Assert.False(data.CheckMinigameScore(1, 20));
        Assert.Equal(21, data.minigameRecords.Count);
    }

    [Fact]
    public void EveryFifthGooseScoreSpeedsTheObstaclesUp()
    {
        var play = new Play(returning: true);
        PlayerData.instance.minigameRecords[4].intScore = 0;
        play.GoTo(3);
        play.Do("press Jugar", "press Flappy Ganso", "wait 1.2", "press Jugar");
        Minigame5 game = Object.FindObjectsOfType<Minigame5>().Single();
        // Four points leave obstacleSpeed at 2. The fifth raises it by 20% to 2.4, sets spawnRate
        // to 1.98 and shows the text globe.
        for (int i = 0; i < 4; i++) game.AddScore();
        Assert.Equal(2, game.obstacleManager.obstacleSpeed, 3);
        game.AddScore();
        Assert.Equal(2.4f, game.obstacleManager.obstacleSpeed, 3);
        Assert.Equal(1.98f, game.obstacleManager.spawnRate, 3);
        Assert.True(game.textGlobe.activeInHierarchy);
    }

    [Fact]
    public void TheTrainTakesOnlyQuarterTurnsAtItsNextStepAndEndsPastTheBorder()
    {
        var play = new Play(returning: true);
        PlayerData.instance.minigameRecords[3].intScore = 0;
        play.GoTo(3);
        play.Do("press Jugar", "press Tren Maya", "wait 1.2", "press Jugar", "meet Tren Pieza");
        SnakePart head = Object.FindObjectsOfType<SnakePart>().Single();
        Animator anim = head.GetComponent<Animator>();

        // Left, the reverse of the current Right, is ignored. Up is queued, and Down, the reverse
        // of the queued Up, does not replace it. direction stays Right until the next step.
        head.AddTurn(SnakeDirection.Left);
        Assert.Equal(SnakeDirection.Right, head.nextDir);
        head.AddTurn(SnakeDirection.Up);
        head.AddTurn(SnakeDirection.Down);
        Assert.Equal(SnakeDirection.Up, head.nextDir);
        Assert.Equal(SnakeDirection.Right, head.direction);

        // The step going right applies the queued turn: trigger u fires and a single TurnTrigger
        // records Up.
        head.GoingRight();
        Assert.Equal("u", anim.triggers.Last());
        Assert.Equal(SnakeDirection.Up, Assert.Single(Object.FindObjectsOfType<TurnTrigger>()).turndir);
        head.GoingUp();
        Assert.Equal(SnakeDirection.Up, head.direction);
        SnakeTail wagon = Object.FindObjectsOfType<SnakeTail>().Single();
        // The wagon has no activation delay left but is not moving yet.
        Assert.Equal(0, wagon.moveActivationDelay);
        Assert.False(wagon.moving);

        // At y 6.6 the head is past the border, so the next upward step sets the wagon moving and
        // ends the game with 1 point.
        head.transform.position = new Vector3(0, 6.6f, 0);
        head.GoingUp();
        Assert.True(wagon.moving);
        Assert.Contains("PuntajeFinal: 1", play.Do("wait 0.1"));
    }
}
