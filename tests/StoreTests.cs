/*
 * Checks the in-app purchase flow on the menu and the more-games tiles that take image and link
 * URLs from stored preferences. An unanswered buy fails, while GrantPurchaseForTest makes a
 * purchase succeed; success sets the RemoveAds preference and takes the ad objects away. Tiles are
 * fed PNG files written to the temp folder.
 */
using System;
using System.IO;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    [Fact]
    public void TheStoreAnswersUnpaidAndTheAdsStay()
    {
        Boot();
        Host.Click(Find("BuyRemoveAds"));
        Send("IAPCaller", "CallUnityIAP");
        // The button and the store caller each fail once, giving two failure events; the flag
        // stays 0, so the ad-free offer is still there after a reload.
        Assert.Equal(2, Logged("purchaseFailedEvent"));
        Load("Game");
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Assert.NotNull(Find("ad-free"));
    }

    [Fact]
    public void APurchaseThatGoesThroughRemovesTheAds()
    {
        Boot();
        OpenIAB.GrantPurchaseForTest(InAppBtn.SKU_PREMIUM_PACK);
        // Two frames let the purchase result set the flag and remove the ad objects in the running
        // scene, with no reload.
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.Null(Find("ad-free"));
        Assert.Null(Find("Banner1"));
    }

    // A 2x3 PNG.
    static string Png()
    {
        string path = Path.Combine(Path.GetTempPath(), "tile-" + Guid.NewGuid() + ".png");
        File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAADCAIAAAA2iEnWAAAAEElEQVR4nGP4z8AARAwoFABE0AX7pM/egAAAAABJRU5ErkJggg=="));
        return path;
    }

    [Fact]
    public void ATileLoadsItsImageFromALocalFileAndOpensItsLink()
    {
        Boot("Game", "Image1Url", "file://" + Png(), "Game1Url", "market://details?id=another.game");
        Host.Frame();
        // Slot 1 shows the temp PNG, 2 wide; slot 2 has no stored URL and stays empty.
        // Deactivating through the project manager hides the MoreGames group and reactivating
        // restores it.
        Assert.Equal(2, Find("MoreGame1").GetComponent<Image>().overrideSprite.texture.width);
        Assert.Null(Find("MoreGame2").GetComponent<Image>().overrideSprite);
        Send("MoreGame1", "ImageClicked");
        Assert.Equal(1, Logged("OpenURL: market://details?id=another.game"));
        ProjectManager.activeInScene.ActivateThisObject(false);
        Assert.Null(Find("MoreGames"));
        ProjectManager.activeInScene.ActivateThisObject(true);
        Assert.NotNull(Find("MoreGames"));
    }

    [Fact]
    public void ATileLinkingToThisGameShowsSlotSeven()
    {
        // Slot 1 links to this game, so it shows slot 7's image and link instead; that image URL
        // is a bare path, and a height of 3 shows it still loaded.
        Boot("Game", "Game1Url", "market://details?id=com.example.rockpaperscissors", "Image7Url", Png(), "Game7Url", "market://details?id=seventh.game");
        Host.Frame();
        Assert.Equal(3, Find("MoreGame1").GetComponent<Image>().overrideSprite.texture.height);
        Send("MoreGame1", "ImageClicked");
        Assert.Equal(1, Logged("OpenURL: market://details?id=seventh.game"));
    }
}
