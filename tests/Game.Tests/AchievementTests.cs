/*
 * Drives the game through scripted launches, waits and taps, then checks achievement levels,
 * reclaim payouts, race notifications, the stats tab and the Google Play toggle against
 * PlayerProgression and PlayerPrefs. Each test first brings the game to a screen with a Launch
 * call, then writes stats straight into PlayerProgression and lets the running game or a relaunch
 * react to them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests
{
    [Fact]
    public void AReachedLevelShowsTheBadgeAndItsReclaimPaysThePrizeAndReportsIt()
    {
        Launch.First();
        PlayerProgression.Stats.FrontFlips = 12;
        // The relaunch comes after the stat change, so the achievement state is read as the game
        // builds it at start; 12 flips is expected to complete the first level but not a second
        // one.
        Launch.Again();
        Achievement flips = AchievementManager.Achievements.Single(a => a.AchievementType == Enums.Achievement.FrontFlip);
        Assert.Equal(1, flips.LevelsCompleted);
        Assert.True(AchievementManager.IsUnreclaimedAchievements);
        Assert.True(Object.FindObjectOfType<LevelNotification>().enabled);

        Launch.Do("wait 2", "tap Stats Button", "tap FrontFlip Achievement/Reclaim Button");
        // The expected total assumes 100 premium credits at first launch, so a first-level prize
        // of 5 must leave 105.
        Assert.Equal(100 + flips.PrizeLevels[0], PlayerProgression.PremiumCredits);
        Assert.Equal(1, PlayerProgression.Reclaims.Single(r => r.AchievementType == Enums.Achievement.FrontFlip).Level);
        // The reported id is the shared prefix plus the achievement name and the zero-based level
        // index, so level 1 is reported as FrontFlip.0.
        Assert.Equal(Constants.ACHIEVEMENT_ID_START + "FrontFlip.0", GooglePlayManager.instance.ReportedAchievements.Single());
        Assert.False(AchievementManager.IsUnreclaimedAchievements);
        Assert.False(Object.FindObjectOfType<LevelNotification>().enabled);
        // GameObject.Find returns null for removed or inactive objects, so a paid reclaim button
        // can no longer be tapped.
        Assert.Null(GameObject.Find("FrontFlip Achievement/Reclaim Button"));
    }

    [Fact]
    public void ANewLevelIsToldOnceInTheRace()
    {
        Launch.Race();
        PlayerProgression.Stats.FrontFlips = 10;
        // The wait of just over a second is what the test allows for the new level to be noticed
        // and announced.
        Launch.Do("wait 1.1");
        Assert.Equal("Achievement unlocked!", Launch.Screen("Notification Box/Message Text"));
        // IsCompleted giving null once the level has been announced is what keeps the message from
        // being shown twice.
        Assert.Null(AchievementManager.IsCompleted(PlayerProgression.Stats));

        Launch.Do("wait 4");
        Assert.Null(Launch.Screen("Notification Box/Message Text"));
        Assert.False(GameInfo.NotificationVisible);
    }

    [Fact]
    public void TheStatsTabShowsTheSavedStats()
    {
        // Fixing en-US fixes the decimal point, so 1234.5 meters is expected as 1234.50 m.
        Launch.InCulture("en-US", () =>
        {
            Launch.First();
            PlayerProgression.Stats.MetersTravelled = 1234.5f;
            PlayerProgression.Stats.Deaths = 3;
            Launch.Do("wait 2", "tap Stats Button", "tap Stats Tab Button");
            Assert.Equal("1234.50 m", Launch.Screen("Stats Container/Meters Text"));
            Assert.Equal("3", Launch.Screen("Stats Container/Deaths Text"));
            // A null title shows the achievement rows are off screen while the stats tab is
            // active.
            Assert.Null(Launch.Screen("FrontFlip Achievement/Title Text"));
        });
    }

    [Fact]
    public void TheGooglePlayButtonConnectsAndDisconnects()
    {
        Launch.First();
        Launch.Do("wait 2", "tap Options Button", "tap Google Play Button");
        Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
        // The preference is expected as 2 after connecting and as 1 after disconnecting.
        Assert.Equal(2, PlayerPrefs.GetInt("Google_play_connect"));
        // The options panel is closed and reopened, so the label is read as the panel shows it
        // again.
        Launch.Do("tap Options Panel/Close Button", "tap Options Button");
        Assert.Equal("Disconnect", Launch.Screen("Google Play Button/Label"));

        Launch.Do("tap Google Play Button");
        Assert.Equal(GPConnectionState.STATE_DISCONNECTED, GooglePlayConnection.state);
        Assert.Equal(1, PlayerPrefs.GetInt("Google_play_connect"));
    }
}
