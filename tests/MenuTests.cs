/*
 * Drives the menu scene that Boot leaves loaded: the back key with its rating and exit dialogs,
 * the ad dialog and banner slide, the play button's delayed load, the ad-removal purchase, the
 * sound manager and small sprite helpers. Each test boots a fresh engine, sends keys or messages,
 * advances time with Host.Run, then checks scene objects, logged output and static state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void InitLoadsTheMenuAndTheServicesLiveOn()
    {
        Boot();
        // Index 1 is the scene Init hands over to; the Init manager is gone while the service
        // objects checked below outlive the scene change.
        Assert.Equal(1, Application.loadedLevel);
        Assert.Null(Find("InitManager"));
        foreach (string service in new[] { "AdMob", "AppLovin", "OpenIAB", "WatchVideoHandler", "Vungle", "SoundManager" })
            Assert.NotNull(Find(service));
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", GoogleAnalytics.GAActivity.ToString());
    }

    [Fact]
    public void BackKeyAsksForARatingFirstThenToExitAndAgainCloses()
    {
        Boot();
        // The first back press offers a rating and disables the play button's collider so taps
        // can't reach the menu behind the dialog; once rated, presses open the exit dialog, close
        // it, and open it again before exiting.
        Host.Key(KeyCode.Escape);
        Assert.NotNull(Find("RateUsDialog"));
        Assert.False(Find("PlayButton").GetComponent<BoxCollider>().enabled);
        Send("DialogController", "GoToPlayStore");
        Assert.Null(Find("RateUsDialog"));
        Host.Key(KeyCode.Escape);
        Assert.NotNull(Find("ExitDialog"));
        Host.Key(KeyCode.Escape);
        Assert.Null(Find("ExitDialog"));
        Assert.True(Find("PlayButton").GetComponent<BoxCollider>().enabled);
        Host.Key(KeyCode.Escape);
        Send("DialogController", "ExitApplication");
        Assert.True(Host.quit);
    }

    [Fact]
    public void RatingOpensTheStoreOnlyOnce()
    {
        Boot();
        // Rating twice in a row must open the store page once, counted through the logged OpenURL
        // lines.
        Send("DialogController", "GoToPlayStore");
        Send("DialogController", "GoToPlayStore");
        Assert.Equal(1, Logged("OpenURL: market://details?id=com.example.rockpaperscissors"));
    }

    [Fact]
    public void TheAdDialogSlidesTheBannerAwayAndBack()
    {
        Boot();
        Send("AdDialogController", "ShowAdDialogHelper");
        // 1.1 seconds lets the slide finish: the banner sits at y -504 while the dialog is up and
        // returns to -4 after the 1.6-second hide, with one banner request logged.
        Host.Run(1.1f);
        Assert.NotNull(Find("AdDialog"));
        Assert.Equal(-504f, Find("MainBanner").transform.position.y, 2);
        Assert.False(Find("PlayButton").GetComponent<BoxCollider>().enabled);
        Send("AdDialogController", "HideAdDialogHelper");
        Host.Run(1.6f);
        Assert.Null(Find("AdDialog"));
        Assert.Equal(-4f, Find("MainBanner").transform.position.y, 2);
        Assert.Equal(1, Logged("AdMob banner"));
    }

    [Fact]
    public void PlayLoadsTheGameAfterTheWait()
    {
        Boot();
        Send("MainMenuButtons", "Play");
        // The play button waits before loading; after 1.6 seconds scene index 2 with its rock
        // button is up.
        Host.Run(1.6f);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(Find("Btn-Rock"));
    }

    [Fact]
    public void RemovedAdsTakeTheAdObjectsAwayAndShowNoInterstitial()
    {
        Boot();
        // Granting the pro purchase and then reloading the menu strips the ad objects on load; the
        // 4-second run leaves time for any delayed interstitial, and none is logged.
        OnePF.OpenIAB.GrantPurchaseForTest(InAppBtn.SKU_BUY_PRO);
        Load("Game");
        Host.Run(4f);
        foreach (string name in new[] { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner2", "MoreGame1", "WatchVideo100", "video" })
            Assert.Null(Find(name));
        Assert.True(Find("UnlockButton").GetComponent<Button>().enabled);
        Assert.Equal(0, Logged("interstitial"));
    }

    [Fact]
    public void SoundManagerPlaysLoopsAndStopsNamedSounds()
    {
        Boot();
        SoundManager sounds = Object.FindObjectsOfType<SoundManager>()[0];
        // Tap loops, so it still plays after a second while the one-shot Draw has ended;
        // StopExcept then stops every sound but the named one.
        sounds.Play(SoundName.Tap, true);
        sounds.Play(SoundName.Draw);
        Host.Run(1f);
        Assert.True(sounds.GetSound(SoundName.Tap).isPlaying);
        Assert.False(sounds.GetSound(SoundName.Draw).isPlaying);
        sounds.StopExcept(SoundName.Draw);
        Assert.False(sounds.GetSound(SoundName.Tap).isPlaying);
    }

    [Fact]
    public void SpriteHelpersChangeLipsStepSpritesAndBlink()
    {
        Boot();
        Send("Face", "Cry");
        Assert.Equal("cry", Find("Face").GetComponent<SpriteRenderer>().sprite.name);
        // Each call steps to the next sprite; after two the renderer shows sprite1.
        Send("NextSprite", "ChangeNextSprite");
        Send("NextSprite", "ChangeNextSprite");
        Assert.Equal("sprite1", Find("NextSprite").GetComponent<SpriteRenderer>().sprite.name);
        SpriteRenderer blink = Find("Blink").GetComponent<SpriteRenderer>();
        Assert.False(blink.enabled);
        // The blinker starts hidden, is shown by 1.35 seconds and hidden again 0.35 seconds later.
        Host.Run(1.35f);
        Assert.True(blink.enabled);
        Host.Run(0.35f);
        Assert.False(blink.enabled);
    }
}
