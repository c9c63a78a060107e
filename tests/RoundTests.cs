/*
 * Plays rounds in the one- and two-player scenes and checks judging, scoring, streaks, the
 * end-of-time results and bonus time. Hand indexes are 0 rock, 1 paper, 2 scissors. Judge starts
 * the controller's checkResult coroutine directly with two picks and runs 3.5 seconds so the
 * result has been shown and picks unlock; other tests click hand buttons as a player would. Tests
 * press T before checking the finish panel, and scores and win counts are read from static fields
 * on the controller.
 */
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    static GameController Controller => Find("GameController").GetComponent<GameController>();

    static void Judge(int player1, int player2)
    {
        Controller.StartCoroutine(Controller.checkResult(player1, player2));
        Host.Run(3.5f);
    }

    [Fact]
    public void OnePlayerTapPlaysAgainstTheCpuAndScoresAWin()
    {
        // A fixed seed keeps the cpu pick repeatable, yet the assertions cover every pick: 0
        // draws, 2 loses to rock and scores, 1 wins with paper and scores nothing.
        Random.InitState(7);
        Boot("Play");
        Host.Click(Find("Btn-Rock"));
        Host.Run(0.2f);
        int cpu = AIController.cpuHandIndex;
        Assert.Equal("rock", Find("PlayerHand").GetComponent<SpriteRenderer>().sprite.name);
        Assert.NotNull(Find(cpu == 0 ? "Draw" : cpu == 2 ? "RockWins" : "PaperWins"));
        Host.Run(1.5f);
        Assert.Equal("Score: " + (cpu == 2 ? 1 : 0), Text("Score"));
    }

    [Fact]
    public void APickIsLockedUntilTheResultHasBeenShown()
    {
        Boot("Play");
        Host.Click(Find("Btn-Rock"));
        // A second pick during a round is ignored; the hand stays rock until the 3.5-second result
        // has passed.
        Host.Click(Find("Btn-Paper"));
        Assert.Equal("rock", Find("PlayerHand").GetComponent<SpriteRenderer>().sprite.name);
        Host.Run(3.5f);
        Host.Click(Find("Btn-Paper"));
        Assert.Equal("paper", Find("PlayerHand").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TwoPlayersPickAndTheSecondPickStartsTheRound()
    {
        Boot("TwoPlayer");
        // The first pick hides that player's buttons and judges nothing; only the second player's
        // pick starts the round.
        Host.Click(Find("Btn-Rock"));
        Host.Run(0.5f);
        Assert.Null(Find("Buttons"));
        Assert.Null(Find("RockWins"));
        Host.Click(Find("Btn-Scissor2"));
        Host.Run(0.3f);
        Assert.NotNull(Find("RockWins"));
        Assert.NotNull(Find("Player1Wins"));
        Host.Run(3f);
        Assert.Equal(1, GameController.player1wins);
        Assert.NotNull(Find("Buttons"));
        Assert.NotNull(Find("Buttons2"));
        // Reloading the scene resets the static win count to zero.
        Host.Load("TwoPlayer");
        Assert.Equal(0, GameController.player1wins);
    }

    [Fact]
    public void WhenTimeRunsOutTheResultsShowScoreAndBestScore()
    {
        Boot("Play");
        Judge(1, 0);
        Host.Key(KeyCode.T);
        // At 2.5 seconds the panel is not up yet; by 4.5 it shows score 1 from one
        // paper-beats-rock win, a new best of 1, a fully opaque fader and one end-of-game
        // interstitial.
        Host.Run(2.5f);
        Assert.Null(Find("FinishPanel"));
        Host.Run(2f);
        Assert.Equal("1", Text("GameScore"));
        Assert.Equal("1", Text("BestScore"));
        Assert.NotNull(Find("NewBest"));
        Assert.Equal(1f, Find("Fader").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1, Logged("Chartboost interstitial: GameLoopEnd"));
    }

    [Fact]
    public void AStoredBestThatIsNotBeatenStays()
    {
        // A stored best of 50 outranks the score of 1, so it is shown and kept, with no new-best
        // marker.
        Boot("Play", "BestScore", 50);
        Judge(1, 0);
        Host.Key(KeyCode.T);
        Host.Run(4.5f);
        Assert.Equal("50", Text("BestScore"));
        Assert.Null(Find("NewBest"));
        Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void AWinningStreakPaysOneToFourAndADrawOrALossEndsIt()
    {
        Boot("Play");
        // Consecutive wins pay 1, 2, 3, 4 and then 4 again, totals 1, 3, 6, 10, 14. The draw pays
        // nothing and resets the streak, so the next two wins pay 1 and 2 (17); the loss resets it
        // again and the last win pays 1, giving 18.
        foreach (int total in new[] { 1, 3, 6, 10, 14 })
        {
            Judge(0, 2);
            Assert.Equal(total, GameController.score);
        }
        Judge(1, 1);
        Assert.Equal(14, GameController.score);
        Judge(0, 2);
        Judge(0, 2);
        Judge(0, 1);
        Judge(0, 2);
        Assert.Equal(18, GameController.score);
    }

    [Theory]
    [InlineData(0, 0, "Tie!", 2f)]
    [InlineData(0, 1, "Winner!", 0.019f)]
    public void TwoPlayerResultsMarkATieOrMoveTheLabelToPlayerTwo(int player1, int player2, string label, float y)
    {
        // A draw labels the result Tie! at y 2; a player-two win shows Winner! moved down to about
        // y 0.019.
        Boot("TwoPlayer");
        Judge(player1, player2);
        Host.Key(KeyCode.T);
        Host.Run(4.5f);
        Assert.Equal(label, Text("NewBest"));
        Assert.Equal(y, Find("NewBest").transform.position.y, 3);
    }

    [Fact]
    public void ARewardedVideoAddsBonusTime()
    {
        Boot("Play");
        Host.Run(10f);
        float before = GameController.remainingTime;
        // The 10-second run lets the clock count down first; the video adds two seconds, compared
        // rounded to whole seconds.
        Send("RewardedTime", "WatchVideoCaller");
        Host.Run(0.1f);
        Assert.Equal(before + 2f, GameController.remainingTime, 0);
    }
}
