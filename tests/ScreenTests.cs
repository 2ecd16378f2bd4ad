/*
 * Tests that drive the menu, settings, store, level picker and loading screens through a Session.
 * They check the loaded scene name, PlayerPrefs and the lines that the engine and the services
 * write to the session's log. The store tests answer billing themselves: they take the product id
 * from Session.Asked, the last purchase request in the log, and raise
 * GoogleIABManager.purchaseSucceededEvent with it.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void MainMenuSignsInBeforeShowingAndLeadsToEachScreen()
    {
        var s = new Session();
        // A new session opens on the menu with time running and the menu's ad already logged.
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("Ad: the menu page", s.Log);
        Assert.Contains("PlayButton 25.6,696 214x65", s.Do("show"));
        // The first tap on Achieves only signs in. The achievements list opens on the second tap,
        // in the next Do.
        s.Do("tap Achieves");
        Assert.True(GSConfig.isSignG);
        Assert.DoesNotContain("Play Games: achievements", s.Log);
        s.Do("tap Achieves", "tap LBoard", "tap mGames");
        Assert.Contains("Play Games: achievements", s.Log);
        Assert.Contains("Play Games: leaderboard", s.Log);
        Assert.Contains("More games page", s.Log);
        // Each pair names a button and the scene it leads to. Menu is reloaded before each tap so
        // that every button is pressed from the menu.
        foreach (var go in new[] { "Settings Settings", "Store Store", "PlayButton VehicleSel" }.Select(p => p.Split(' ')))
        {
            s.Do("load Menu", "tap " + go[0], "wait 0.1");
            Assert.Equal(go[1], Application.loadedLevelName);
        }
        Assert.Contains("Scene Loading", s.Log);
        Assert.Equal(3, s.Count("Sound: Button"));
    }

    [Fact]
    public void SettingsThrobsMoreGamesSharesAndGoesHome()
    {
        var s = new Session();
        s.Do("load Settings", "wait 1");
        // After 1 s the More games button's scale lies within this small band, which the throb
        // keeps it in.
        Assert.InRange(GameObject.Find("mGames").transform.localScale.x, 0.001f, 0.0051f);
        s.Do("tap Share", "tap mGames", "tap Home", "wait 0.1");
        Assert.Contains("Share sheet", s.Log);
        Assert.Contains("More games page", s.Log);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void StoreHidesWhatIsBoughtAndAnUnpaidAnswerGrantsNothingAndFreesTheStore()
    {
        var s = new Session();
        s.Do("pref NoAdsDone true", "pref TotalUnlockedlevels 15", "load Store");
        var shown = s.Do("show");
        // The trailing space makes each check match only the entry with exactly that name in
        // show's output. Owning NoAdsDone and 15 levels hides btn1 and btn6 but keeps btn2.
        Assert.DoesNotContain("btn1 ", shown);
        Assert.DoesNotContain("btn6 ", shown);
        Assert.Contains("btn2 ", shown);
        // Both taps are answered unpaid, which also proves that the first answer freed the store
        // for the second tap. No money is granted.
        s.Do("tap btn2", "tap btn3", "wait 0.1");
        Assert.Equal(2, s.Count("answered unpaid"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void PaidCashPacksAddTheirCash()
    {
        var s = new Session();
        s.Do("pref TotalMoney 1", "load Store");
        // Each cash pack is bought through a paid answer. Together the three add 35000 to the 1
        // already held.
        foreach (var button in new[] { "btn2", "btn3", "btn4" })
        {
            s.Do("tap " + button);
            GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = s.Asked() });
        }
        Assert.Equal(35001, PlayerPrefs.GetInt("TotalMoney"));
    }

    [Fact]
    public void PaidUnlocksGrantAndHideTheirButtons()
    {
        var s = new Session();
        s.Do("load Store");
        foreach (var button in new[] { "btn1", "btn5", "btn6" })
        {
            s.Do("tap " + button);
            GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = s.Asked() });
        }
        // The three unlock buttons grant no ads, all 15 levels and CycleStatus 5.
        Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
        Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        Assert.Equal(5, PlayerPrefs.GetInt("CycleStatus"));
        // Once the unlocks are bought, only the three cash-pack buttons remain, in this order.
        Assert.Equal(new[] { "btn2", "btn3", "btn4" }, Object.FindObjectsOfType<GUITexture>().Select(t => t.gameObject.name));
    }

    [Fact]
    public void StoreRestoresAnOwnedPurchaseWhenItOpens()
    {
        var s = new Session();
        // btn6 is tapped only to learn its product id. That id is then marked owned in the billing
        // records before the store reopens.
        s.Do("load Store", "tap btn6");
        GoogleIAB.owned.Add(s.Asked());
        s.Do("load Store", "wait 0.1");
        // Reopening the store restores the owned item: it grants 15 levels and hides btn6.
        Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        Assert.DoesNotContain("btn6 ", s.Do("show"));
    }

    [Fact]
    public void LevelPickerOpensTheFirstLevelOnARelease()
    {
        var s = new Session();
        s.Do("load LevelSelection", "wait 3");
        // A fresh session reads one unlocked level, so Level1 is open and Level2 shows its lock.
        Assert.Equal(1, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        var shown = s.Do("show");
        Assert.DoesNotContain("LevelLock1 ", shown);
        Assert.Contains("LevelLock2 ", shown);
        s.Do("tap Level1", "wait 0.1");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(1, LevelSelection.ClickedLevel);
    }

    [Fact]
    public void LevelPickerSendsALockedLevelToTheStoreButNotWhileMoreGamesShows()
    {
        var s = new Session();
        s.Do("load LevelSelection", "wait 3");
        // While more games is showing, taps on Level2 and Home do nothing and the picker stays
        // loaded.
        WebViewTest.ismoreGamesShowing = true;
        s.Do("tap Level2", "tap HomeBtn", "wait 0.1");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        WebViewTest.ismoreGamesShowing = false;
        // Level2 is locked, so once more games is closed the same tap leads to the Store.
        s.Do("tap Level2", "wait 0.1");
        Assert.Equal("Store", Application.loadedLevelName);
    }

    [Fact]
    public void LoadingLoadsItsSceneAndMeanwhileCyclesAndPulsesTheLoader()
    {
        var s = new Session();
        Loading.LevelToGo = "Store";
        s.Do("load Loading", "wait 0.1");
        Assert.Equal("Store", Application.loadedLevelName);
        // With a target that is not one of the game's scenes, the Loading screen stays up for the
        // 2 s sampled below.
        Loading.LevelToGo = "Nowhere";
        s.Do("load Loading");
        var frames = new HashSet<string>();
        var alphas = new List<float>();
        for (int i = 0; i < 20; i++)
        {
            s.Do("wait 0.1");
            frames.Add(GameObject.Find("Loader").guiTexture.texture.name);
            alphas.Add(GameObject.Find("Loader").guiTexture.color.a);
        }
        // Twenty samples at 0.1 s show four loader frames and an alpha that swings below 0.25 and
        // above 0.75.
        Assert.Equal(4, frames.Count);
        Assert.True(alphas.Min() < 0.25f && alphas.Max() > 0.75f);
    }
}
