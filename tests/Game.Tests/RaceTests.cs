/*
 * Checks the race scene: where the car starts, the generated terrain length, the gas driving the
 * wheel motors and the clock, pause and restart with their fuel cost, and where Exit leads. It
 * also covers the fuse death, distance stats, pedal placement on a 4:3 screen and torque from the
 * top-speed level. Most tests touch the front wheel to the terrain first and then move time
 * forward with wait commands. MoveCarTo moves the car's parent transform, under which the wheel
 * joints sit.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Only x changes, so the car keeps its height and skips the distance in between.
    /// </summary>
    static void MoveCarTo(float x)
    {
        Transform car = Car.instance.transform.parent;
        car.position = new Vector3(x, car.position.y, car.position.z);
    }

    [Fact]
    public void TheRaceBuildsTheLevelsTerrainAndTheClockRunsWhileTheGasDrives()
    {
        Launch.Race();
        Assert.InRange(Car.instance.transform.position.x, 40f, 50f);
        // The checkpoint's generated terrain length, which later steps use to find the finish.
        Assert.Equal(707, RalvarexGenerator.Length);

        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"", "hold Gas", "wait 2.1");
        // 2.1 seconds of driving shows as 0:02.
        Assert.Equal("0:02", Launch.Screen("Top Bar/Timer Text"));
        foreach (WheelJoint2D wheel in Car.instance.transform.parent.GetComponentsInChildren<WheelJoint2D>())
        {
            Assert.True(wheel.useMotor);
            // Holding the gas turns every wheel motor on with a negative speed.
            Assert.True(wheel.motor.motorSpeed < 0f);
        }

        Launch.Do("release Gas", "wait 0.1");
        Assert.False(Car.instance.transform.parent.GetComponentInChildren<WheelJoint2D>().useMotor);

        MoveCarTo(RalvarexGenerator.Length);
        Launch.Do("wait 0.5");
        // Once the car reaches the end, the checkpoint sits at the terrain length, to three
        // decimal places.
        Assert.Equal(RalvarexGenerator.Length, GameObject.Find("Checkpoint").transform.position.x, 3);
    }

    [Fact]
    public void PauseStopsTheClockAndRestartChargesFuelOrShowsTheOutOfFuelPanel()
    {
        Launch.Race();
        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"", "wait 1", "tap Pause Button");
        // Pausing records the mouse's world position in MenuEvents.MouseWP, matched to one decimal
        // place.
        Assert.Equal(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, MenuEvents.MouseWP.x, 1);
        float time = GameManager.AscendingTimer;
        Launch.Do("wait 2");
        // The clock holds still for the two paused seconds and runs again after Resume.
        Assert.Equal(time, GameManager.AscendingTimer);
        Launch.Do("tap Resume Button", "wait 1");
        Assert.True(GameManager.AscendingTimer > time);

        PlayerProgression.Fuel = 5;
        Launch.Do("tap Pause Button", "tap Pause Panel/Restart Button", "wait 2");
        // A restart costs one unit of fuel and resets the clock to 0.
        Assert.Equal(4, PlayerProgression.Fuel);
        Assert.Equal(0f, GameManager.AscendingTimer);

        PlayerProgression.Fuel = 0;
        Launch.Do("tap Pause Button", "tap Pause Panel/Restart Button", "wait 1");
        // At zero fuel the restart opens the out-of-fuel panel instead.
        Assert.True(GameObject.Find("Out Of Fuel Panel") != null);
        Assert.Equal(Enums.Window.OutOfFuel, GameInfo.CurrentWindow);
    }

    [Fact]
    public void EveryRestartStartsTheCarAtTheLevelsStartFreeToMove()
    {
        Launch.Race();
        Vector3 start = Car.instance.transform.parent.position;
        Assert.Equal(45f, start.x);
        // Two restarts in a row check that the start position is restored each time, not only
        // after the first.
        Launch.Do("tap Pause Button", "tap Pause Panel/Restart Button", "wait 2", "tap Pause Button", "tap Pause Panel/Restart Button", "wait 2");
        Assert.Equal(start, Car.instance.transform.parent.position);
        // Both the car and the head rigid bodies end up non-kinematic after a restart.
        Assert.False(Car.instance.rigidbody2D.isKinematic);
        Assert.False(Object.FindObjectOfType<Head>().rigidbody2D.isKinematic);
    }

    [Fact]
    public void ExitReturnsToTuningWhenAnUpgradeIsAffordableElseToTheMap()
    {
        Launch.Race();
        Launch.Do("tap Pause Button", "tap Pause Panel/Exit Button", "wait 3");
        Assert.Equal("MenuScene", Application.loadedLevelName);
        // With the default 5000 credits an upgrade is affordable, so Exit goes to tuning; at 0
        // credits it goes to the map.
        Assert.Equal(Enums.Window.Tuning, GameInfo.CurrentWindow);
        Assert.True(UIManagerMenu.instance.TuningPanel.activeSelf);

        Launch.Race();
        PlayerProgression.Credits = 0;
        Launch.Do("tap Pause Button", "tap Pause Panel/Exit Button", "wait 3");
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
        Assert.True(UIManagerMenu.instance.EpisodeSelectorPanel.activeSelf);
    }

    [Fact]
    public void TheFuseReachingThePlayerKillsTheDriver()
    {
        Launch.Race();
        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"", "wait 1");
        // Places the car at 30 percent of the terrain length; after 13 seconds there, the fuse has
        // reached the driver.
        MoveCarTo(RalvarexGenerator.Length * 0.3f);
        Launch.Do("wait 13");
        Assert.True(GameManager.IsDead);
        Assert.Equal(1, PlayerProgression.Stats.Deaths);
        float time = GameManager.AscendingTimer;
        // The game over panel appears only after a further delay, during which the clock stays
        // stopped.
        Assert.Null(GameObject.Find("Game Over Panel"));

        Launch.Do("wait 4");
        Assert.Equal(time, GameManager.AscendingTimer);
        Assert.NotNull(GameObject.Find("Game Over Panel"));
        Launch.Do("hold Gas", "wait 0.5");
        // After death the gas no longer drives the car.
        Assert.Equal(0f, Car.instance.Direction);
    }

    [Fact]
    public void TheStatsCountOnlyTheDistanceDriven()
    {
        Launch.Race();
        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"", "wait 1");
        // The 100-unit jump is not counted: only about 2 meters reach the stats.
        MoveCarTo(Car.instance.transform.parent.position.x + 100f);
        Launch.Do("wait 1", "tap Pause Button", "tap Pause Panel/Exit Button", "wait 3");
        Assert.InRange(PlayerProgression.Stats.MetersTravelled, 1.9f, 2.1f);
    }

    [Fact]
    public void OnAFourByThreeScreenThePedalsMoveOutwardInAnyCulture()
    {
        // Finnish writes decimals with a comma, so this checks pedal placement under a culture
        // whose number text differs.
        Launch.InCulture("fi-FI", () =>
        {
            try
            {
                // 1024 by 768 is a 4:3 screen; the finally block restores 1280 by 720 so that
                // later tests see the usual size.
                Screen.width = 1024;
                Screen.height = 768;
                Launch.Race();
                // On this screen the pedals sit at plus and minus 4.7, to three decimal places.
                Assert.Equal(4.7f, GameObject.Find("Gas").transform.position.x, 3);
                Assert.Equal(-4.7f, GameObject.Find("Break").transform.position.x, 3);
            }
            finally
            {
                Screen.width = 1280;
                Screen.height = 720;
            }
        });
    }

    [Theory]
    [InlineData(7, 7500f)]
    [InlineData(1, 4100f)]
    public void TheTopSpeedLevelPicksTheTorqueFromTheSettingsRange(int level, float torque)
    {
        Launch.Garage();
        GameInfo.CurrentVehicle.TopSpeedUpgrades = level;
        Launch.Do("wait 0.1");
        // Level 7 gives 7500 torque and level 1 gives 4100; the short wait before this lets the
        // garage car pick up the new level.
        Assert.Equal(torque, Car.instance.transform.parent.GetComponentInChildren<WheelJoint2D>().motor.maxMotorTorque);
    }
}
