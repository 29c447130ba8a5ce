using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test plays the game's scripts in the start program's scenes through its typed commands.
public class GameTests
{
    /// <summary>
    /// PlayerPrefs outlive a run, so saved scores and unlocks would leak between tests.
    /// </summary>
    public GameTests() => PlayerPrefs.DeleteAll();

    static string Play(params string[] commands)
    {
        var output = new StringWriter();
        // Console output is global, so everything the scripts and the player print lands here.
        Console.SetOut(output);
        Player.Run(new StringReader(string.Join("\n", commands)));
        return output.ToString();
    }

    [Fact]
    public void MainMenuStartsAdsAnalyticsMusicAndShowsTheHighScore()
    {
        var o = Play("load scene1", "touch Coin1", "load mainMenu", "wait 0.1", "show");
        Assert.Contains("StartApp init\nStartApp loadAd\nFlurry onStartSession YOUR_FLURRY_API_KEY\nMain Camera sound play\n"
            + "UnityAds Initialize YOUR_UNITY_ADS_GAME_ID testMode=False\nUnityAds Show\nlabel cscore", o);
        // One coin in scene1 is expected to be worth 25, shown as the high score.
        Assert.Contains(" 25\n", o);
    }

    [Fact]
    public void TestDriveButtonLoadsTestDriveAndShowsAnAd() =>
        Assert.Contains("StartApp showAd\nStartApp loadAd\nFlurry onEndSession\nscene testdrive\n", Play("tap 600 380"));

    [Fact]
    public void MissionsButtonLoadsTheLevelMenuWithItsBanner() =>
        Assert.Contains("StartApp showAd\nStartApp loadAd\nFlurry onEndSession\nscene levelSelectMenu\nStartApp addBanner AUTOMATIC BOTTOM\n",
            Play("tap 600 260", "wait 0.1"));

    [Fact]
    public void MenuSoundOffShowsAnAdAndStopsTheMusicOnPlaysIt() =>
        Assert.EndsWith("UnityAds Show\nStartApp showAd\nStartApp loadAd\nMain Camera sound stop\nMain Camera sound play\n",
            Play("tap 800 560", "tap 800 560"));

    [Fact]
    public void LeavingTheMenuEndsTheAnalyticsSession() =>
        Assert.EndsWith("Flurry onEndSession\nscene scene1\n", Play("wait 0.1", "load scene1"));

    [Fact]
    public void LevelCountsDownWithTheCoinsAndTakesTheBannerDown()
    {
        var o = Play("tap 600 260", "wait 0.1", "load scene1", "wait 0.04", "show");
        Assert.Contains("scene scene1\nStartApp loadAd\nStartApp removeBanner BOTTOM\n", o);
        // scene1 allows 80 seconds, shown as 01:20, with no coins yet.
        Assert.Contains("128) 01:20\nlabel coin (680, 20, 1024, 128) 0\n", o);
    }

    [Fact]
    public void TimeLimitsPerSceneInMinutesAndSeconds()
    {
        Assert.Contains(" 02:35", Play("load scene2", "wait 0.04", "show"));
        Assert.Contains(" 04:32", Play("load scene3", "wait 0.04", "show"));
        Assert.Contains(" 10:00", Play("load testdrive", "wait 0.04", "show"));
        // 80 seconds minus a 15-second wait leaves 01:05.
        Assert.Contains(" 01:05", Play("load scene1", "wait 15", "show"));
    }

    [Fact]
    public void CoinIsCountedOnceWithItsSound()
    {
        var o = Play("load scene1", "touch Coin1", "touch Coin1", "show");
        // Two pieces mean exactly one "Car sound play", although the coin was touched twice.
        Assert.Equal(2, o.Split("Car sound play").Length);
        Assert.Contains("128) 1\n", o);
    }

    [Fact]
    public void LevelSoundToggleSwitchesTheCarAndRestartReloads() =>
        Assert.EndsWith("Car AudioSource off\nCar AudioSource on\nscene scene1\n",
            Play("load scene1", "tap 900 50", "wait 0.1", "tap 900 50", "wait 0.1", "tap 830 50"));

    [Fact]
    public void TimeOutScreenRestartsOrGoesToTheMenu()
    {
        // 80.1 seconds passes scene1's limit, so the timeout screen shows each time before its
        // button is tapped.
        var o = Play("load scene1", "wait 80.1", "tap 390 340", "wait 80.1", "tap 580 340");
        Assert.Contains("StartApp loadAd\nMain Camera timeoutScreen on\nStartApp showAd\nscene scene1\n", o);
        Assert.EndsWith("Main Camera timeoutScreen on\nStartApp showAd\nscene mainMenu\n", o);
    }

    [Fact]
    public void FinishSavesTheUnlockShowsTheScoreAndGoesOn()
    {
        var o = Play("load scene1", "touch Coin1", "touch Coin2", "touch finishCollider", "wait 81", "show", "tap 570 510",
            "touch finishCollider", "tap 390 510");
        // Two coins give 50, and finishing scene1 unlocks scene2.
        Assert.Contains("PlayerPrefs saved coinScore=50, sahne2=1\nStartApp showAd\n", o);
        Assert.Contains("Score : 50\nlabel score (400, 280, 64, 64) HighScore : 0\n", o);
        Assert.Contains("scene scene2\nPlayerPrefs saved coinScore=50, sahne2=1, sahne3=1\n", o);
        Assert.EndsWith("scene mainMenu\n", o);
        // After the finish, waiting past the limit must not bring up the timeout screen.
        Assert.DoesNotContain("timeoutScreen on", o);
    }

    [Fact]
    public void HighScoreIsSavedOnlyWhenBeaten()
    {
        var o = Play("load scene1", "touch Coin1", "touch Coin2", "load scene1", "touch Coin1", "touch finishCollider", "show");
        // Keeps only the second scene1 play, after 50 was saved by the first.
        o = o.Substring(o.LastIndexOf("scene scene1"));
        Assert.DoesNotContain("coinScore=25", o);
        Assert.Contains(" Score : 25\n", o);
        Assert.Contains("HighScore : 50\n", o);
    }

    [Fact]
    public void LaterLevelsUnlockNothing() =>
        Assert.DoesNotContain("PlayerPrefs saved", Play("load scene3", "touch finishCollider", "load scene15", "touch finishCollider"));

    [Fact]
    public void WaterOrTheCopCarCrashesAndHittingTheCopCarStopsIt()
    {
        var o = Play("load scene1", "wait 0.1", "touch Water", "wait 81", "tap 390 340", "wait 4", "hit CopCar", "show", "wait 81", "show", "tap 580 340");
        Assert.Contains("Main Camera crashedScreen on\nscene scene1\n", o);
        Assert.Contains("Main Camera crashedScreen on\nStartApp showAd\n", o);
        // The cop is stopped at (10, 0, 20) after the hit and stays there 81 seconds later, so it
        // appears twice.
        Assert.Equal(2, o.Split("cop car at (10, 0, 20)\n").Length - 1);
        Assert.EndsWith("scene mainMenu\n", o);
        Assert.DoesNotContain("timeoutScreen on", o);
    }

    [Fact]
    public void ArrowPointsFlatWithoutTheCarsTurnAndKeepsItWhenTooClose()
    {
        var o = Play("load scene1", "drive 0 50 90", "show", "drive 0 100 0", "show");
        // Three pieces mean both shows point the same way: the car's 90° turn is ignored, and at
        // the finish the direction is kept.
        Assert.Equal(3, o.Split("arrow points (0, 0, -1)\n").Length);
    }

    [Fact]
    public void CopCarDrivesAlongItsWaypoints()
    {
        var o = Play("load scene1", "wait 4", "show", "wait 8", "show");
        Assert.Contains("cop car at (10, 0, 20)\n", o);
        // At 5 units a second, 12 seconds cover 60: 50 up to the first waypoint, then 10 toward x
        // -10.
        Assert.EndsWith("cop car at (0, 0, 50)\n", o);
    }
}
