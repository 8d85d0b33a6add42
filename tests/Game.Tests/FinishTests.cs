/*
 * Plays the first Hillbilly checkpoint to its finish and checks what a finish records: objective
 * stars, best time, the next checkpoint unlocking and the victory window. It also checks flips
 * counted in the air and the prologue's path through its cut scene to the garage. FinishAt sets
 * the race clock directly before the front wheel touches the checkpoint, so the finish time is
 * chosen rather than driven. Each test starts from Launch, which gives a new data folder and
 * resets static state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FinishTests
{
    /// <summary>
    /// Writing AscendingTimer before the touch makes the finish read exactly that many seconds, and
    /// the five-second wait lets the victory window come up before anything is asserted.
    /// </summary>
    static void FinishAt(float seconds)
    {
        GameManager.AscendingTimer = seconds;
        Launch.Do("touch \"Wheel Front\" Checkpoint", "wait 5");
    }

    /// <summary>
    /// Returns the objective completion flags in checkpoint order, so one array comparison checks
    /// all three stars at once.
    /// </summary>
    static bool[] Done(CheckpointData checkpoint)
    {
        return checkpoint.Objectives.Select(o => o.Done).ToArray();
    }

    [Fact]
    public void AFirstFinishEarnsTheStarsRecordsTheTimeAndUnlocksTheNextCheckpoint()
    {
        Launch.Race();
        CheckpointData first = PlayerProgression.Episodes[0].Checkpoints[0];
        // 80 seconds is under the "Finish under 1:30" challenge shown on the map for this
        // checkpoint, so a clean run completes all three objectives.
        FinishAt(80f);

        Assert.Equal(new[] { true, true, true }, Done(first));
        Assert.Equal(80f, first.BestTime);
        Assert.True(PlayerProgression.Episodes[0].Checkpoints[1].Unlocked);
        Assert.Equal(Enums.Window.Victory, GameInfo.CurrentWindow);
        for (int i = 1; i <= 3; i++)
            Assert.NotNull(GameObject.Find("Star Container/Star " + i));
        // 80 seconds is shown as minutes, seconds and hundredths: 1:20.00.
        Assert.Equal("1:20.00", Launch.Screen("Best Time Container/Best Time Value"));

        Launch.Do("tap Victory Panel/Retry Button", "wait 2");
        // A slower retry at 95 seconds must not overwrite the 80-second best, and the best-time
        // container is not shown when no record is set.
        FinishAt(95f);
        Assert.Equal(80f, first.BestTime);
        Assert.Null(GameObject.Find("Best Time Container"));
    }

    [Fact]
    public void AHeadHitAndASlowTimeLeaveTheirStarsButTheNextCheckpointStillUnlocks()
    {
        Launch.Race();
        // The wheel touch puts the car on the terrain first, and the head touching the terrain is
        // what sets DamageTaken.
        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"", "touch Head \"New Terrain2D\"");
        Assert.True(GameManager.DamageTaken);
        // 91 seconds misses the 90-second limit by one second, so the damage and time objectives
        // both stay undone while the first still completes.
        FinishAt(91f);

        Assert.Equal(new[] { true, false, false }, Done(PlayerProgression.Episodes[0].Checkpoints[0]));
        Assert.True(PlayerProgression.Episodes[0].Checkpoints[1].Unlocked);
    }

    [Fact]
    public void TheSackObjectiveNeedsTheSacksInTheEscobarCarsBed()
    {
        Launch.Garage();
        FreakData.Episode escobar = PlayerProgression.Episodes[4];
        escobar.Available = true;
        escobar.Checkpoints[0].Unlocked = true;
        PlayerProgression.Vehicles[4].Bought = true;
        // Car 5 and Episode 5 are the one-based names for index 4; the episode, checkpoint and car
        // are made available by hand instead of being earned.
        Launch.Do("tap Car 5", "wait 1", "tap Garage Panel/Previous Button", "tap Episode 5/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 3");
        BallSack sacks = escobar.Checkpoints[0].Objectives.OfType<BallSack>().Single();

        FinishAt(100f);
        // A finish without the sack in the bed leaves that objective undone.
        Assert.False(sacks.Done);

        // Touching Sack 1 to the bed counts one delivery, shown as 1/1 before the finish.
        Launch.Do("tap Victory Panel/Retry Button", "wait 2", "touch \"Sack 1\" \"Sack Bed\"");
        Assert.Equal("1/1", Launch.Screen("Stars/Special Delivery Text"));
        FinishAt(100f);
        Assert.True(sacks.Done);
    }

    [Fact]
    public void AFlipBankedOnTheGroundCanRaiseTheLevelAndCarriesTheRest()
    {
        Launch.Race();
        // Starting at 4800 experience, one banked flip ends at level 2 with 300 left over, so the
        // surplus carries into the new level.
        PlayerProgression.Experience = 4800;
        Transform car = Car.instance.transform.parent;
        // Casts down from the car to the first hit tagged terrain and sets the car 0.6 units above
        // that point, so the rotation happens in the air just over the ground.
        float ground = Physics2D.RaycastAll(car.position, -Vector2.up, 100f).First(hit => hit.transform.CompareTag("terrain")).point.y;
        car.position = new Vector3(car.position.x, ground + 0.6f, car.position.z);
        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"", "touch \"Wheel Back\" \"New Terrain2D\"");
        // Thirty-six 10-degree steps, one frame each, turn the car through one full turn.
        for (int i = 0; i < 36; i++)
        {
            car.Rotate(new Vector3(0f, 0f, 10f));
            EngineHost.RunFrames(1);
        }
        // After the wait the flip is banked: it is counted in the stats and the spin score text is
        // gone.
        Launch.Do("wait 1");
        Assert.Equal(1, PlayerProgression.Stats.FrontFlips + PlayerProgression.Stats.BackFlips);
        Assert.Equal(2, PlayerProgression.Level);
        Assert.Equal(300, PlayerProgression.Experience);
        Assert.Equal("2", Launch.Screen("Top Bar/Level Text"));
        Assert.Null(Launch.Screen("Spin Score Text"));
    }

    [Fact]
    public void TwoBackFlipsInOneJumpCountTwice()
    {
        Launch.Race();
        Launch.Do("touch \"Wheel Front\" \"New Terrain2D\"");
        // 270 degrees for the first flip, 180 more for the second.
        for (int i = 0; i < 54; i++)
        {
            Car.instance.transform.parent.Rotate(new Vector3(0f, 0f, 10f));
            EngineHost.RunFrames(1);
        }
        // Rotation with a positive z angle is counted as back flips.
        Assert.Equal(2, PlayerProgression.Stats.BackFlips);
    }

    [Fact]
    public void TheProloguesCheckpointFinishesTheTutorialThroughItsCutSceneToTheGarage()
    {
        // Launch.First leaves the tutorial undone, so Play starts the prologue rather than opening
        // the garage.
        Launch.First();
        Launch.Do("wait 2", "tap Play Button", "wait 3", "touch \"Wheel Front\" Checkpoint", "wait 3");
        // The prologue's finish loads the cut scene instead of the victory window and records no
        // best time.
        Assert.Equal("CutScene", Application.loadedLevelName);
        Assert.NotEqual(Enums.Window.Victory, GameInfo.CurrentWindow);
        Assert.Equal(0f, PlayerProgression.Episodes[0].Checkpoints[0].BestTime);
        Assert.True(PlayerProgression.TutorialCompleted);
        // Finishing the tutorial leaves the first vehicle as the current one.
        Assert.Same(PlayerProgression.Vehicles[0], GameInfo.CurrentVehicle);

        // After eight seconds of cut scene, Continue leads back to the garage window.
        Launch.Do("wait 8", "tap Continue Button", "wait 2");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
    }
}
