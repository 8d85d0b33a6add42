/*
 * Plays the first episode's boss race from the garage and checks the first win's rewards and
 * unlocks, a repeat win that pays nothing, the boss finishing first, and the countdown pause.
 * BossRace completes the objectives of the first three checkpoints and unlocks the sixth, then
 * taps through the cut scene into GameScene. Win waits out the countdown and touches the player's
 * front wheel to the finish line. Each test calls Launch.Garage first, because BossRace starts
 * with a tap on the garage panel.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
    /// <summary>The Hillbilly boss through its cut scene; it returns when the countdown starts.</summary>
    static void BossRace()
    {
        FreakData.Episode hillbilly = PlayerProgression.Episodes[0];
        // Objectives of checkpoint indexes 0 to 2 are completed and index 5 unlocked; the map
        // names that checkpoint one-based, as Checkpoint 6.
        for (int c = 0; c < 3; c++)
            foreach (Objective objective in hillbilly.Checkpoints[c].Objectives)
                objective.Done = true;
        hillbilly.Checkpoints[5].Unlocked = true;
        Launch.Do("tap Garage Panel/Previous Button", "tap Episode 1/Checkpoint 6", "tap Available Container/Play Button", "wait 3");
        Assert.Equal("CutScene", Application.loadedLevelName);
        // The output of Host.Program.Run shows that the Continue button refuses a tap before the
        // cut scene has waited long enough.
        Assert.Equal("Continue Button takes no input\n", Host.Program.Run("tap Continue Button"));
        Launch.Do("wait 5", "tap Continue Button", "wait 2");
        Assert.Equal("GameScene", Application.loadedLevelName);
    }

    static void Win()
    {
        // Four seconds cover the countdown, and the three seconds after the finish touch let the
        // win play out before the checks.
        Launch.Do("wait 4", "touch \"Hillbilly/Wheel Front\" FinishLine", "wait 3");
    }

    [Fact]
    public void TheFirstWinPaysTheRewardsAndOpensTheNextEpisodeWithItsCar()
    {
        Launch.Garage();
        BossRace();
        int credits = PlayerProgression.Credits, gems = PlayerProgression.PremiumCredits;
        Win();
        // The first win adds 10000 credits and 10 premium credits; the second win further down is
        // expected to add nothing.
        Assert.Equal(credits + 10000, PlayerProgression.Credits);
        Assert.Equal(gems + 10, PlayerProgression.PremiumCredits);
        Assert.True(PlayerProgression.Episodes[0].BossBeaten);
        Assert.True(PlayerProgression.Episodes[1].Available);
        Assert.True(PlayerProgression.Episodes[1].Checkpoints[0].Unlocked);
        Assert.True(PlayerProgression.Vehicles[1].Bought);
        // Assert.Same checks identity, so the second vehicle itself must be the selected one, not
        // a copy of it.
        Assert.Same(PlayerProgression.Vehicles[1], GameInfo.CurrentVehicle);
        Assert.Equal("CutScene", Application.loadedLevelName);

        Launch.Do("wait 5", "tap Continue Button", "wait 2");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);

        // The balances are read again, so the repeat win is measured against the state left by the
        // first one.
        credits = PlayerProgression.Credits;
        gems = PlayerProgression.PremiumCredits;
        BossRace();
        Win();
        Assert.Equal(credits, PlayerProgression.Credits);
        Assert.Equal(gems, PlayerProgression.PremiumCredits);
    }

    [Fact]
    public void TheBossReachingTheFinishFirstKillsTheDriverAndPaysNothing()
    {
        Launch.Garage();
        BossRace();
        int credits = PlayerProgression.Credits;
        // The boss car's wheel reaching the finish line first is expected to kill the driver, pay
        // nothing and leave the boss unbeaten.
        Launch.Do("wait 4", "touch \"Boss(Clone)/Car/Wheel Front\" FinishLine", "wait 1");
        Assert.True(GameManager.IsDead);
        Assert.Equal(credits, PlayerProgression.Credits);
        Assert.False(PlayerProgression.Episodes[0].BossBeaten);
    }

    [Fact]
    public void TheCountdownKeepsTheGamePausedUntilItReachesZero()
    {
        Launch.Garage();
        BossRace();
        // A terrain touch during the countdown must not start the race: the game stays paused and
        // the timer stays at zero.
        Launch.Do("touch \"Hillbilly/Wheel Front\" \"New Terrain2D\"", "wait 1");
        Assert.True(GameManager.IsPaused);
        // The digit shown depends on how much of the countdown has passed, so any of 3, 2 or 1 is
        // accepted.
        Assert.Contains(Launch.Screen("Countdown Text"), new[] { "3", "2", "1" });
        Assert.Equal(0f, GameManager.AscendingTimer);

        Launch.Do("wait 4");
        Assert.False(GameManager.IsPaused);
        Assert.Null(Launch.Screen("Countdown Text"));
        Launch.Do("wait 1");
        // One second after the countdown ends, the timer is past half a second and the AI car runs
        // at full throttle, showing the race has started.
        Assert.True(GameManager.AscendingTimer > 0.5f);
        Assert.Equal(1f, Object.FindObjectOfType<AiCar>().Throttle);
    }
}
