/*
 * Tests that play level scenes through a Session. Each test starts a new session and feeds it
 * script lines such as pref, load, set, send, tap, wait and show. It then checks PlayerPrefs, the
 * text that show returns, objects found by name, the static Play Games records and the session's
 * log. Manager looks up the Player's GameManager again on every call, so it reads whichever Player
 * the last load left in the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static GameManager Manager()
    {
        return GameObject.Find("Player").GetComponent<GameManager>();
    }

    [Fact]
    public void LevelHudDressesTheRiderAndDrainsTheColdMeterAtTheCyclesRate()
    {
        var s = new Session();
        // TodaySale is set before the load on purpose, so the first assert shows that loading
        // Level1 sets it back to 0.
        s.Do("pref TodaySale 9", "load Level1");
        Assert.Equal(0, PlayerPrefs.GetInt("TodaySale"));
        Assert.Equal("JacKDressMat1", Manager().JackDress.material.name);
        // Only the first of the five front parts is active on this level.
        Assert.Equal(new[] { true, false, false, false, false }, Manager().FrontParts.Select(p => p.activeSelf));
        Assert.Contains("TaskText \"Sell 1 Ice Cream\"", s.Do("show"));
        // From 1 s on, one point every 0.4 s: 11 points by 5.1 s.
        s.Do("wait 5.1");
        var shown = s.Do("show");
        // At 5.1 s the meter reads 89%, so it started 11 points higher. The task text has gone by
        // then, while the sales counter still reads none of one.
        Assert.Contains("CoolBar 76.8,727.2 316.8x32", shown);
        Assert.Contains("CooldLevel \"89%\"", shown);
        Assert.Contains("SalesText \"0/1\"", shown);
        Assert.DoesNotContain("TaskText", shown);
    }

    [Fact]
    public void ColdMeterWarnsUnderFiftyUnlessCoolingAndStopsAtZero()
    {
        var s = new Session();
        // Each wait of 0.1 s lets frames run, so the warning can react to the ColdLevel just set:
        // 51 stays quiet and 49 shows it.
        s.Do("load Level2", "set Player GameManager ColdLevel 51", "wait 0.1");
        Assert.DoesNotContain("FreezNow", s.Do("show"));
        s.Do("set Player GameManager ColdLevel 49", "wait 0.1");
        Assert.Contains("FreezNow", s.Do("show"));
        // The alpha is read before and after 0.2 s to prove that the warning fades in and out
        // rather than standing still.
        var alpha = GameObject.Find("FreezNow").guiTexture.color.a;
        s.Do("wait 0.2");
        Assert.NotEqual(alpha, GameObject.Find("FreezNow").guiTexture.color.a);
        // Enabling the CoolingDown texture hides the warning even though the meter is still under
        // 50.
        s.Do("set CoolingDown GUITexture enabled true", "wait 0.1");
        Assert.DoesNotContain("FreezNow", s.Do("show"));
        // At one point per 0.4 s, 2 s would take about 5 points off a meter of 1, so reading 0
        // shows that it stops at zero.
        s.Do("set Player GameManager ColdLevel 1", "wait 2");
        Assert.Equal(0, Manager().ColdLevel);
    }

    [Fact]
    public void PauseStopsTimeAndTheMeterAfterTheSlideAndResumeStartsThem()
    {
        var s = new Session();
        // The pause is tapped 2 s in. Time still runs 0.8 s later and has stopped by 1 s, so the
        // slide lasts between those two times.
        s.Do("load Level2", "wait 2", "tap PauseHUD", "wait 0.8");
        Assert.Equal(1, Time.timeScale);
        s.Do("wait 0.2");
        Assert.Equal(0, Time.timeScale);
        // The meter is read while paused and again 2 s later to show that it does not drain while
        // time is stopped.
        int cold = Manager().ColdLevel;
        s.Do("wait 2");
        Assert.Equal(cold, Manager().ColdLevel);
        s.Do("tap PResume", "wait 2");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Manager().ColdLevel < cold);
        // Resumed before the slide ends: the pause still waiting is called off.
        s.Do("tap PauseHUD", "wait 0.2", "tap PResume", "wait 1");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CompletingALevelCreditsOnceUnlocksOneMoreAndShowsThePanelAfterTwoSeconds()
    {
        var s = new Session();
        // TodaySale is set after the load because loading a level resets it. Three unlocked levels
        // while playing Level3 means this is the highest open level, so finishing it should unlock
        // one more.
        s.Do("pref TotalUnlockedlevels 3", "pref TotalMoney 100", "load Level3", "pref TodaySale 40", "set Player GameManager SalesFinihed 3", "wait 1.9");
        // The panel is absent at 1.9 s and present at 2.9 s, which brackets the two-second delay.
        Assert.DoesNotContain("LCBG", s.Do("show"));
        s.Do("wait 1");
        var shown = s.Do("show");
        Assert.Contains("LCTotalSales \"Total Sale  : 3\"", shown);
        Assert.Contains("LCMoney \"Money Earned  : 40\"", shown);
        // The 100 already held plus the day's 40 gives 140.
        Assert.Equal(140, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(4, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        // The leaderboard receives the day's sale of 40, and only once.
        Assert.Equal(new long[] { 40 }, PlayGameServices.scores[GSConfig.LB_1]);
        // With 4 levels unlocked, checkAchievments unlocks ACH_2 alone, as GSConfigTests traces
        // for counts 2, 4, 6, 8 and 10.
        Assert.Equal(new[] { GSConfig.ACH_2 }, PlayGameServices.achievements);
        Assert.Contains("Sound: LEVEL UP1_LOOP", s.Log);
        Assert.Contains("Ad: the level complete page", s.Log);
        s.Do("tap LCNext", "wait 0.1");
        Assert.Equal("VehicleSel", Application.loadedLevelName);
    }

    [Fact]
    public void ReplayingALowerLevelUnlocksNothing()
    {
        var s = new Session();
        // Level2 is below the 5 already unlocked, so finishing it leaves the count at 5.
        s.Do("pref TotalUnlockedlevels 5", "load Level2", "set Player GameManager SalesFinihed 2", "wait 0.1");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalUnlockedlevels"));
    }

    [Fact]
    public void CompletingTheLastLevelLeavesFifteenUnlockedAndThePickerGoesHome()
    {
        var s = new Session();
        // Finishing Level15 with 15 already unlocked leaves the count at 15 rather than raising it
        // to 16.
        s.Do("pref TotalUnlockedlevels 15", "load Level15", "wait 1", "set Player GameManager SalesFinihed 15", "wait 3");
        Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        s.Do("load LevelSelection", "wait 3", "tap HomeBtn", "wait 0.1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void LevelFailShowsTheFailPanelAndCreditsTheSale()
    {
        var s = new Session();
        // The sale of 25 is credited to money that starts at 0 in a fresh session.
        s.Do("load Level2", "pref TodaySale 25", "set Player GameManager SalesFinihed 1", "send Player LevelFail", "wait 1");
        var shown = s.Do("show");
        Assert.Contains("LFTotalSales \"Total Sale  : 1\"", shown);
        Assert.Contains("LFMoney \"Money Earned  : 25\"", shown);
        Assert.Equal(25, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Contains("Ad: the level fail page", s.Log);
        s.Do("tap LFRetry", "wait 0.1");
        // One "Scene Level2" entry comes from the load and one from the retry, so the retry
        // reloads the same level.
        Assert.Equal(2, s.Count("Scene Level2"));
    }

    [Fact]
    public void LevelFailIsHandledOnceAndNeverAfterACompletedLevel()
    {
        var s = new Session();
        // LevelFail is sent twice, yet the money rises by 25 only once and the fail sound plays
        // once.
        s.Do("load Level2", "pref TodaySale 25", "send Player LevelFail", "send Player LevelFail", "wait 0.1");
        Assert.Equal(25, PlayerPrefs.GetInt("TotalMoney"));
        Assert.Equal(1, s.Count("Sound: FAIL _NOLOOP"));
        // The 10 credited on completing Level1 brings the total to 35. The LevelFail sent
        // afterwards adds nothing and shows no fail panel.
        s.Do("load Level1", "pref TodaySale 10", "set Player GameManager SalesFinihed 1", "wait 0.1", "send Player LevelFail", "wait 0.1");
        Assert.Equal(35, PlayerPrefs.GetInt("TotalMoney"));
        Assert.DoesNotContain("LFBG", s.Do("show"));
    }

    [Fact]
    public void DeliveryStopCallsThePlayerNearbyThanksAndLeavesWithACoin()
    {
        var s = new Session();
        s.Do("load Level2", "send Deliver2 Reject");
        var near = GameObject.Find("Deliver1").GetComponent<Deliver>();
        var far = GameObject.Find("Deliver2").GetComponent<Deliver>();
        // Exactly one of the near stop's customers is shown, and its material is one of the stop's
        // girl materials.
        Assert.Single(near.Customers, c => c.activeSelf);
        Assert.Contains(near.Girl.material, near.GirlMat);
        Assert.True(near.Customer.animation.IsPlaying("Call"));
        // The player is at the origin, the stop at (10, 0, 10): facing it is a turn of -135 degrees.
        Assert.Equal(-0.924f, near.Customer.transform.rotation.y, 2);
        Assert.True(far.Customer.animation.IsPlaying("Reject"));
        // The stop is marked delivered. At 0.5 s the customer is thanking and the stop is still
        // there; by 0.7 s the stop is inactive and the coin sound has played.
        s.Do("set Deliver1 Deliver Delivered true", "wait 0.5");
        Assert.True(near.Customer.animation.IsPlaying("Appreciate"));
        Assert.True(near.gameObject.activeSelf);
        s.Do("wait 0.2");
        Assert.False(near.gameObject.activeSelf);
        Assert.Contains("Sound: COINS", s.Log);
    }

    [Fact]
    public void NoThanksStartWhileCycleHitPlays()
    {
        var s = new Session();
        // CycleHit is sent first, so the thanks has not started at 0.5 s and is playing by 1.1 s.
        s.Do("load Level2", "send Deliver1 CycleHit", "set Deliver1 Deliver Delivered true", "wait 0.5");
        var stop = GameObject.Find("Deliver1").GetComponent<Deliver>();
        Assert.False(stop.Customer.animation.IsPlaying("Appreciate"));
        s.Do("wait 0.6");
        Assert.True(stop.Customer.animation.IsPlaying("Appreciate"));
    }
}
