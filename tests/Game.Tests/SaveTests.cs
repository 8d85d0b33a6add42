/*
 * Checks the saved player data: the defaults of a first start, a save that comes back after a
 * relaunch, and a return to the defaults when the file is unreadable or the SERIALIZATION marker
 * differs. BellariaUtils.InitGame and SavePlayerData are called directly, without the host.
 * Fresh.Relaunch resets static state but keeps the data folder, so only what was written to disk
 * or PlayerPrefs carries over.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests
{
    [Fact]
    public void FirstStartGivesTheDefaults()
    {
        Fresh.Start();
        // InitGame on an empty folder creates the defaults asserted below.
        BellariaUtils.InitGame();

        Assert.Equal(5000, PlayerProgression.Credits);
        Assert.Equal(100, PlayerProgression.PremiumCredits);
        Assert.Equal("10/10", BellariaUtils.GetFuelText());
        Assert.Equal(1, PlayerProgression.Level);
        FreakData.Episode hillbilly = PlayerProgression.Episodes[0];
        Assert.Equal(Enums.Episode.Hillbilly, hillbilly.Code);
        Assert.True(hillbilly.Available);
        Assert.True(hillbilly.Checkpoints[0].Unlocked);
        Assert.False(hillbilly.Checkpoints[1].Unlocked);
        Assert.Equal(6, PlayerProgression.Vehicles.Count);
        Assert.IsType<FreakData.DolanCar>(PlayerProgression.Vehicles[5]);
        // On a first start only the first vehicle is bought, and the sixth is a DolanCar.
        Assert.Equal(new[] { Enums.Vehicle.First }, PlayerProgression.Vehicles.Where(v => v.Bought).Select(v => v.GetID()));
    }

    [Fact]
    public void SavedProgressComesBackOnTheNextStart()
    {
        Fresh.Start();
        BellariaUtils.InitGame();
        PlayerProgression.Credits = 1234;
        PlayerProgression.Vehicles[0].TopSpeedUpgrades = 4;
        PlayerProgression.Vehicles[1].Bought = true;
        PlayerProgression.Episodes[0].Checkpoints[0].Objectives[2].Done = true;
        PlayerProgression.Episodes[0].Checkpoints[0].BestTime = 80f;
        // GhostEnabled lives on GameInfo, yet it is saved and restored along with the progression.
        GameInfo.GhostEnabled = true;
        BellariaUtils.SavePlayerData();

        Fresh.Relaunch();
        BellariaUtils.InitGame();

        Assert.Equal(1234, PlayerProgression.Credits);
        Assert.Equal(4, PlayerProgression.Vehicles[0].TopSpeedUpgrades);
        Assert.True(PlayerProgression.Vehicles[1].Bought);
        Assert.Equal(new[] { false, false, true }, PlayerProgression.Episodes[0].Checkpoints[0].Objectives.Select(o => o.Done));
        Assert.Equal(80f, PlayerProgression.Episodes[0].Checkpoints[0].BestTime);
        Assert.True(GameInfo.GhostEnabled);
        // The save is JSON text in playerdata.dat under the persistent data path.
        Assert.Contains("\"ObjectivesCompleted\":4", File.ReadAllText(Application.persistentDataPath + "/playerdata.dat"));
    }

    [Theory]
    [InlineData("{ not json", "1.0")]
    [InlineData(null, "0.9")]
    public void AnUnreadableSaveOrAnotherFormatStartsFromTheDefaults(string fileText, string marker)
    {
        Fresh.Start();
        BellariaUtils.InitGame();
        PlayerProgression.Credits = 1;
        BellariaUtils.SavePlayerData();
        // In the null case the saved file stays valid and only the marker changes, so a marker of
        // 0.9 is enough on its own to discard it.
        if (fileText != null)
            File.WriteAllText(Application.persistentDataPath + "/playerdata.dat", fileText);
        PlayerPrefs.SetString("SERIALIZATION", marker);

        Fresh.Relaunch();
        BellariaUtils.InitGame();

        // The saved credits of 1 are gone, and the default 5000 is back.
        Assert.Equal(5000, PlayerProgression.Credits);
    }
}
