/*
 * Checks the episode map: star sprites and unlocked checkpoints drawn from the progression, the
 * fuel check made by the level preview's Play, and the boss dialog's requirements and rewards.
 * Progression is edited directly and then the map is opened or reopened, since the map reflects
 * changes only when it is shown. OnTheMap reaches it from the garage with the previous button.
 */
using UnityEngine;
using Xunit;

public class MapTests
{
    /// <summary>
    /// Expects the garage to be showing, as after Launch.Garage or an Escape from the map.
    /// </summary>
    static void OnTheMap()
    {
        Launch.Do("tap Garage Panel/Previous Button");
        Assert.Equal(Enums.Window.EpisodeSelector, GameInfo.CurrentWindow);
    }

    [Fact]
    public void TheMapShowsStarsAndWhichCheckpointsAreUnlocked()
    {
        Launch.Garage();
        CheckpointData first = PlayerProgression.Episodes[0].Checkpoints[0];
        // Marks objectives 0 and 2 done, not the first two, and the sprite still shows two stars.
        first.Objectives[0].Done = true;
        first.Objectives[2].Done = true;
        PlayerProgression.Episodes[0].Checkpoints[1].Unlocked = true;
        OnTheMap();

        Assert.Equal("Stars 2", GameObject.Find("Episode 1/Checkpoint 1/Stars Sprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Checkpoint Current", GameObject.Find("Episode 1/Checkpoint 2/Checkpoint Sprite").GetComponent<SpriteRenderer>().sprite.name);
        // Only the unlocked checkpoint has an enabled collider, so the locked third one takes no
        // taps.
        Assert.True(GameObject.Find("Episode 1/Checkpoint 2").GetComponent<BoxCollider2D>().enabled);
        Assert.False(GameObject.Find("Episode 1/Checkpoint 3").GetComponent<BoxCollider2D>().enabled);

        PlayerProgression.Episodes[0].Checkpoints[2].Unlocked = true;
        // Unlocking while the map is open shows only after leaving the map and opening it again.
        Launch.Do("key Escape", "wait 1");
        OnTheMap();
        Assert.True(GameObject.Find("Episode 1/Checkpoint 3").GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void PlayUsesTheFuelAndTakesTheCarToTheRaceOrOpensTheFuelWindow()
    {
        Launch.Garage();
        OnTheMap();
        PlayerProgression.Fuel = 0;
        Launch.Do("tap Episode 1/Checkpoint 1");
        // The preview lists the third challenge and a fuel cost of 1 for this checkpoint.
        Assert.Equal("Finish under 1:30", Launch.Screen("Challenge 3/Challenge Text"));
        Assert.Equal("1", Launch.Screen("Level Preview Panel/Play Button/Fuel Cost Text"));
        Launch.Do("tap Level Preview Panel/Play Button", "wait 2");
        // With no fuel, Play opens the fuel window and the menu scene stays loaded.
        Assert.Equal(Enums.Window.Fuel, GameInfo.CurrentWindow);
        Assert.Equal("MenuScene", Application.loadedLevelName);

        PlayerProgression.Fuel = 1;
        Launch.Do("key Escape", "tap Episode 1/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 2");
        Assert.Equal("GameScene", Application.loadedLevelName);
        // CurrentCheckpoint reads 1 for the tapped Checkpoint 1, and the single unit of fuel is
        // spent.
        Assert.Equal(1, GameInfo.CurrentCheckpoint);
        Assert.Equal(0, PlayerProgression.Fuel);
        Assert.NotNull(GameObject.Find("Car Deliverer/Hillbilly/Body"));
    }

    [Fact]
    public void TheBossNeedsTheEpisodesStarsAndThenLoadsTheCutScene()
    {
        Launch.Garage();
        OnTheMap();
        Launch.Do("tap Episode 1/Checkpoint 6");
        // With no stars earned, the boss shows 0 of 9, and the Play button has no label.
        Assert.Equal("0/9", Launch.Screen("Not Available Container/Star Cell/Star Text"));
        Assert.Null(Launch.Screen("Available Container/Play Button/Label"));
        BossDialog dialog = Object.FindObjectOfType<BossDialog>();
        Assert.False(dialog.LevelOkIcon.enabled);

        FreakData.Episode hillbilly = PlayerProgression.Episodes[0];
        hillbilly.Checkpoints[5].Unlocked = true;
        Launch.Do("key Escape", "tap Episode 1/Checkpoint 6");
        // Unlocking checkpoint 6 turns on the level icon, while the star icon stays off.
        Assert.True(dialog.LevelOkIcon.enabled);
        Assert.False(dialog.StarOkIcon.enabled);

        // Completes every objective of the first three checkpoints, which gives 9 stars.
        for (int c = 0; c < 3; c++)
            foreach (Objective objective in hillbilly.Checkpoints[c].Objectives)
                objective.Done = true;
        hillbilly.Checkpoints[5].Unlocked = true;
        Launch.Do("key Escape", "tap Episode 1/Checkpoint 6");
        // With both requirements met, the second reward shows 10000 tokens.
        Assert.Equal("10000", Launch.Screen("2nd Reward Sprite/Token Reward Text"));

        // The last checkpoint of Episode 5 shows the last-boss reward text, which Hillbilly's
        // beaten boss does not.
        Launch.Do("key Escape", "tap Episode 5/Checkpoint " + PlayerProgression.Episodes[4].Checkpoints.Count);
        Assert.NotNull(Launch.Screen("Last Boss Reward Text"));
        hillbilly.BossBeaten = true;
        Launch.Do("key Escape", "tap Episode 1/Checkpoint 6");
        Assert.Null(Launch.Screen("Last Boss Reward Text"));
        // Play on an available boss loads the cut scene with BossBattle set.
        Launch.Do("tap Available Container/Play Button", "wait 2");
        Assert.Equal("CutScene", Application.loadedLevelName);
        Assert.True(GameInfo.BossBattle);
    }
}
