/*
 * Opens the daily challenge from the episode map and checks its once-a-day gate, the diamond
 * rewards and the end of the game on ground contact. OpenTheChallenge starts with a tap on the
 * garage panel, so each test calls Launch.Garage first. Opening the challenge is expected to set
 * NextDailyChallenge a day ahead and schedule a local notification; opening again before then
 * leaves the player in MenuScene.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class DailyTests
{
    static void OpenTheChallenge()
    {
        Launch.Do("tap Garage Panel/Previous Button", "tap Daily Dropdown", "tap Daily Challenge Button", "wait 2");
    }

    [Fact]
    public void TheDailyButtonOpensTheChallengeOnceADay()
    {
        Launch.Garage();
        OpenTheChallenge();
        Assert.Equal("DailyScene", Application.loadedLevelName);
        DateTime next = DateTime.Parse(PlayerPrefs.GetString("NextDailyChallenge"));
        // The stored time must fall between ten seconds before and one second after now plus a
        // day; opened at noon, it reads noon the next day.
        Assert.InRange((next - DateTime.Now.AddDays(1)).TotalSeconds, -10, 1);
        Assert.True(LocalNotificationService.Instance.Scheduled.ContainsKey(100));

        Launch.Again();
        Launch.Do("wait 2", "tap Play Button", "wait 1");
        OpenTheChallenge();
        Assert.Equal("MenuScene", Application.loadedLevelName);
        // The string is unchanged, so the refused second open did not move the next challenge
        // time.
        Assert.Equal(next.ToString(), PlayerPrefs.GetString("NextDailyChallenge"));
    }

    [Fact]
    public void EachDiamondCaughtPaysItsRewardOnce()
    {
        Launch.Garage();
        OpenTheChallenge();
        CannonPlayer cannon = GameObject.Find("Cannon").GetComponent<CannonPlayer>();
        Launch.Do("tap Cannon");
        // The tap fires the cannon, and after that it reports that it is not ready for another
        // shot.
        Assert.False(cannon.isCannonReadyToShot());

        // The first diamond is kept so that it can be touched again below, directly through
        // EngineHost.
        GameObject first = GameObject.Find("Diamond");
        Launch.Do("touch Diamond Head", "touch Diamond Head");
        // From 100 premium credits, two caught diamonds add two rewards; with a reward of 5 the
        // total is 110.
        Assert.Equal(100 + 2 * cannon.DiamondReward, PlayerProgression.PremiumCredits);

        // Touching a diamond that has already paid must not pay again, so the total stays the
        // same.
        EngineHost.Touch(first, GameObject.Find("Head"));
        Assert.Equal(100 + 2 * cannon.DiamondReward, PlayerProgression.PremiumCredits);
    }

    [Fact]
    public void GroundContactsFinishTheGameOnce()
    {
        Launch.Garage();
        OpenTheChallenge();
        Launch.Do("tap Cannon", "touch Head Terrains");
        Assert.Equal("0", Launch.Screen("Result Window/Result Text"));
        // Credits are changed between the two contacts, so a save on the second contact would
        // write 999 into the file; the file is expected not to contain it.
        PlayerProgression.Credits = 999;
        Launch.Do("touch Head Terrains");
        Assert.DoesNotContain("\"Credits\":999", File.ReadAllText(Application.persistentDataPath + "/playerdata.dat"));

        Launch.Do("wait 4");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        // Back in the menu the episode selector is shown, with Daily recorded as the previous
        // window.
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
        Assert.Equal(Enums.Window.Daily, GameInfo.PreviousWindow);
        Assert.True(UIManagerMenu.instance.EpisodeSelectorPanel.activeSelf);

        // Starting a checkpoint afterwards checks that leaving the daily challenge leaves the menu
        // able to start a race.
        Launch.Do("tap Episode 1/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 2");
        Assert.Equal("GameScene", Application.loadedLevelName);
    }
}
