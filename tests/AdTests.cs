/*
 * Drives the game's ad flow headless and checks what comes of it: each test boots a scene through
 * the GameTest helpers, moves time on with Host.Frame or Host.Run, sets off ads by enabling
 * objects or sending messages, then asserts on the log lines the ad stubs write, on PlayerPrefs
 * and on which objects exist.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests : GameTest
{
    // An interstitial of that call type, enabled as a scene would enable it.
    static void Interstitial(ChartBoostGeneric.CallType type)
    {
        var g = new GameObject("Interstitial " + type);
        // The object is inactive when the component is added, so AddComponent does not wake it;
        // CallTypeName is therefore set before SetActive(true) wakes it, and one frame lets it
        // run.
        g.SetActive(false);
        g.AddComponent<ChartBoostGeneric>().CallTypeName = type;
        g.SetActive(true);
        Host.Frame();
    }

    [Fact]
    public void EachCallTypeShowsTheNetworkItsOrderPutsFirst()
    {
        Boot();
        Host.Run(3.5f);
        Assert.Equal(1, Logged("Chartboost interstitial: MainMenuStart"));
        Interstitial(ChartBoostGeneric.CallType.MainMenu);
        Assert.Equal(1, Logged("Chartboost interstitial: MainMenuEnd"));
        Interstitial(ChartBoostGeneric.CallType.Selection);
        Assert.Equal(1, Logged("Chartboost interstitial: Static"));
        Interstitial(ChartBoostGeneric.CallType.Pause);
        Assert.Equal(1, Logged("AppLovin interstitial"));
        Interstitial(ChartBoostGeneric.CallType.GameEnd);
        Assert.Equal(1, Logged("Chartboost interstitial: GameLoopEnd"));
    }

    [Fact]
    public void TheFirstMenuVisitShowsItsAdOnlyAfterTheDelay()
    {
        Boot();
        // The first menu ad comes between 2.5 and 3.5 seconds after boot.
        Host.Run(2.5f);
        Assert.Equal(0, Logged("interstitial"));
        Host.Run(1f);
        Assert.Equal(1, Logged("Chartboost interstitial: MainMenuStart"));
    }

    [Fact]
    public void GameEndFallbackAlternatesBetweenAppLovinAndAdMob()
    {
        Boot("Play");
        Host.Run(0.5f);
        GameObject finish = Find("GameController").GetComponent<GameController>().finishPlane;
        // SetActive only acts on a change, so each pass enables the finish plane for one frame and
        // disables it again, making the next pass a fresh activation; the four game ends expect
        // Chartboost and a fallback in turn, the fallback alternating AppLovin then AdMob.
        for (int i = 0; i < 4; i++)
        {
            finish.SetActive(true);
            Host.Frame();
            finish.SetActive(false);
        }
        Assert.Equal(new[] { "Chartboost interstitial: GameLoopEnd", "AppLovin interstitial", "Chartboost interstitial: GameLoopEnd", "AdMob interstitial" },
            Host.output.Where(line => line.Contains("interstitial")));
    }

    [Fact]
    public void AFinishedRewardedVideoReachesTheObjectThatAskedForIt()
    {
        Boot();
        Send("UnlockButton", "WatchVideoCaller");
        Host.Frame();
        Assert.Equal(1, Logged("Unity Ads video: rewardedVideo"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockButton"));
        Assert.Null(Find("video"));
        Assert.True(Find("UnlockButton").GetComponent<Button>().enabled);
        Send("WatchVideo100", "WatchVideoCaller");
        Host.Frame();
        Assert.Equal(1, Logged("Vungle video: incentivized"));
        Assert.Equal("99", Find("VideoCount").GetComponent<Text>().text);
        Assert.Equal(99, PlayerPrefs.GetInt("VideoCount"));
    }

    [Fact]
    public void AnUnlockLastsIntoTheNextVisit()
    {
        Boot();
        Send("UnlockButton", "WatchVideoCaller");
        Host.Frame();
        // Loading the Game scene again checks that the unlock saved to PlayerPrefs is applied on
        // the next visit.
        Load("Game");
        Assert.Null(Find("video"));
        Assert.True(Find("UnlockButton").GetComponent<Button>().enabled);
    }

    [Fact]
    public void OfflineNoVideoIsAskedFor()
    {
        Boot();
        // Reachability is switched after Boot, so the request made afterwards sees the device as
        // offline and must neither play a video nor open the not-found dialog.
        Application.internetReachability = NetworkReachability.NotReachable;
        Send("UnlockButton", "WatchVideoCaller");
        Host.Frame();
        Assert.Equal(0, Logged("video:"));
        Assert.NotNull(Find("video"));
        Assert.Null(Find("VideoNotFound"));
    }

    [Fact]
    public void WithNoVideoReadyTheVideoNotFoundDialogOpensAndCloses()
    {
        Boot();
        // Three requests with no frame between them leave no video ready, so the dialog is open
        // afterwards; showing it moves the main camera to x 15.6, and closing it returns the
        // camera to 0.
        Send("UnlockButton", "WatchVideoCaller");
        Send("UnlockButton", "WatchVideoCaller");
        Send("UnlockButton", "WatchVideoCaller");
        Assert.NotNull(Find("VideoNotFound"));
        Assert.Equal(15.6f, Camera.main.transform.position.x);
        Assert.Same(Camera.main, Find("13").GetComponent<tk2dButton>().viewCamera);
        Send("WatchVideoHandler", "closeDialgoue");
        Assert.Null(Find("VideoNotFound"));
        Assert.Equal(0f, Camera.main.transform.position.x);
    }

    [Fact]
    public void TheVideoCounterAtZeroRemovesAds()
    {
        // The counter starts at 1 here, so one finished video takes it to zero, which sets
        // RemoveAds and removes WatchVideo100.
        Boot("Game", "forOnce", 1, "VideoCount", 1);
        Send("WatchVideo100", "WatchVideoCaller");
        Host.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Null(Find("WatchVideo100"));
    }
}
