/*
 * Checks that a first launch opens the menu scene with the default top-bar values, that changed
 * credits appear after a relaunch, and that a stored language wins over the machine culture.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheTopBarShowsTheProgressAndASecondLaunchShowsWhatWasSaved()
    {
        Launch.First();
        Assert.Equal("MenuScene", Application.loadedLevelName);
        Assert.Equal("5000", Launch.Screen("Top Bar/Credits Text"));
        Assert.Equal("100", Launch.Screen("Top Bar/Gems Text"));
        Assert.Equal("10/10", Launch.Screen("Top Bar/Fuel Indicator/Fuel Text"));
        Assert.Equal("1", Launch.Screen("Top Bar/Level Text"));

        // Setting a value other than the default 5000 shows that the second launch reads it back.
        PlayerProgression.Credits = 4321;
        Launch.Again();

        Assert.Equal("4321", Launch.Screen("Top Bar/Credits Text"));
        Assert.Empty(EngineHost.Errors);
    }

    [Fact]
    public void TheStoredLanguageIsShownAndAnUnavailableMachineLanguageFallsBackToEnglish()
    {
        // A machine language with a file, then one without.
        foreach (string machine in new[] { "en-US", "sv-SE" })
            Launch.InCulture(machine, () =>
            {
                Fresh.Start();
                // The stored choice must override both machine cultures, giving the same label
                // each time.
                PlayerPrefs.SetString("CURRENT_LANGUAGE", "fi");
                Host.Program.Start();
                Assert.Equal("PELAA", Launch.Screen("Play Button/Label"));
            });
        Launch.InCulture("sv-SE", () =>
        {
            Launch.First();
            // Without a stored choice, the first launch under sv-SE saves "en" as the language.
            Assert.Equal("en", PlayerPrefs.GetString("CURRENT_LANGUAGE"));
            Assert.Equal("PLAY", Launch.Screen("Play Button/Label"));
        });
    }
}
