using UnityEngine;
using Xunit;

// The engine's and the services' state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GSConfigTests
{
    [Fact]
    public void CheckAchievmentsUnlocksAtExactlyTwoFourSixEightAndTenLevels()
    {
        PlayGameServices.achievements.Clear();
        foreach (var unlocked in new[] { 2, 3, 4, 6, 8, 10 })
        {
            PlayerPrefs.SetInt("TotalUnlockedlevels", unlocked);
            GSConfig.checkAchievments();
        }
        Assert.Equal(new[] { GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4, GSConfig.ACH_5 }, PlayGameServices.achievements);
    }
}
