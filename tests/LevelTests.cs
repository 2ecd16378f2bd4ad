using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void CompletingTheLastLevelLeavesFifteenUnlockedAndThePickerGoesHome()
    {
        var s = new Session();
        s.Do("pref TotalUnlockedlevels 15", "load Level15", "wait 1", "set Player GameManager SalesFinihed 15", "wait 3");
        Assert.Equal(15, PlayerPrefs.GetInt("TotalUnlockedlevels"));
        s.Do("load LevelSelection", "wait 3", "tap HomeBtn", "wait 0.1");
        Assert.Equal("Menu", Application.loadedLevelName);
    }
}
