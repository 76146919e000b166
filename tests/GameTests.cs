/*
 * Drives the game through Host's typed commands and checks the joined screen text; xUnit builds a
 * new instance for each test, so each test starts from Start's empty prefs and main menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class GameTests
{
    public GameTests() => Start();

    static Rigidbody2D FirstRing() => GameObject.Find("hexagon").GetComponent<Rigidbody2D>();

    /// <summary>
    /// 151 frames at 0.02 s pass just over three seconds; rotation 180 leaves the player at 90
    /// degrees outside the gap, since (90 - 180) mod 360 is 270, not below 60.
    /// </summary>
    static string Lose()
    {
        Type("Play 151");
        FirstRing().rotation = 180;
        return Type("wait 140");
    }

    [Fact]
    public void MenuCyclesAndOpensStatsAndTheGame()
    {
        Assert.NotEqual(Start(), Type("wait 50"));
        Assert.Equal("Stats | best 0 | games 0", Type("Stats"));
        Type("Back");
        Assert.StartsWith("GameManager", Type("Play"));
    }

    [Fact]
    public void RoundCountsDownScoresAndSteersThroughOpeningsOfRingsThatGo()
    {
        var shown = Enumerable.Repeat("Stats", 150).Prepend("Play").Select(Type).ToList();
        Assert.Equal(new[] { "countdown 3", "countdown 2", "countdown 1", "score 1" }, shown.Select(s => s.Split(" | ")[2]).Distinct());
        // Ten frames left move the player to 162 degrees, 32 past rotation 130, inside the 60
        // degree gap.
        FirstRing().rotation = 130;
        Assert.Contains("player at 162", Type("left 10"));
        var screen = Type("wait 160");
        Assert.DoesNotContain("score 1 ", screen);
        Assert.Equal(3, screen.Split("obstacle").Length - 1);
    }

    [Fact]
    public void HitEndsTheRoundAndStatsCountIt()
    {
        var score = Lose().Split(' ')[3];
        Type("Home");
        Assert.Equal($"Stats | best {score} | games 1", Type("Stats"));
    }

    [Fact]
    public void GameOverShowsANewBestButNotForAnEqualScore()
    {
        Assert.EndsWith("new best", Lose());
        Assert.StartsWith("GameManager", Type("Restart"));
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameOver");
        Assert.DoesNotContain("new best", Type(""));
    }
}
