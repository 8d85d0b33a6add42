/*
 * Checks the menu windows: Escape stepping back through them to the quit prompt, the sound and
 * language options stored in PlayerPrefs, and Play leading to the tutorial or the garage. Windows
 * are identified by GameInfo.CurrentWindow, with the panel or text on screen checked alongside.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void EscapeClosesEachWindowBackToTheOneBefore()
    {
        Launch.Garage();
        Assert.True(UIManagerMenu.instance.GaragePanel.activeSelf);

        Launch.Do("tap Options Button");
        Assert.Equal(Enums.Window.Options, GameInfo.CurrentWindow);
        Launch.Do("key Escape");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
        Assert.False(UIManagerMenu.instance.OptionsPanel.activeSelf);

        Launch.Do("tap Stats Button", "key Escape");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);

        // Escape from the garage opens the quit prompt, and Escape again dismisses it without
        // leaving its text on screen.
        Launch.Do("key Escape");
        Assert.Equal(Enums.Window.QuitConfirmation, GameInfo.CurrentWindow);
        Assert.Equal("Quit the game?", Launch.Screen("Exit Dialog/Content/Question Text"));
        Launch.Do("key Escape");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
        Assert.Null(Launch.Screen("Exit Dialog/Content/Question Text"));

        // The close button also dismisses the prompt, and the engine is not asked to quit.
        Launch.Do("key Escape", "tap Exit Dialog/Close Button");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
        Assert.False(EngineHost.QuitRequested);
    }

    [Fact]
    public void TheSoundButtonStoresItsStateAndShowsTheOverlay()
    {
        Launch.First();
        Launch.Do("wait 2", "tap Options Button", "tap SFX Button");
        SpriteRenderer overlay = GameObject.Find("SFX Button/SFX Sprite/Disabled").GetComponent<SpriteRenderer>();
        // The setting is stored as the string "FALSE" or "TRUE", and the disabled overlay follows
        // it.
        Assert.Equal("FALSE", PlayerPrefs.GetString("SFX_ENABLED"));
        Assert.True(overlay.enabled);

        Launch.Do("tap SFX Button");
        Assert.Equal("TRUE", PlayerPrefs.GetString("SFX_ENABLED"));
        Assert.False(overlay.enabled);
    }

    [Fact]
    public void TheNextFlagChangesTheStoredLanguageAndTheTexts()
    {
        Launch.First();
        Launch.Do("wait 2", "tap Options Button");
        Assert.Equal("Options", Launch.Screen("Options Panel/Options Title"));

        // The next flag after the default is Finnish: the stored code becomes "fi" and texts
        // already on screen change at once.
        Launch.Do("tap Next Flag Button");

        Assert.Equal("fi", PlayerPrefs.GetString("CURRENT_LANGUAGE"));
        Assert.Equal("Asetukset", Launch.Screen("Options Panel/Options Title"));
        // The Text component is read directly as well, since it holds the same translated text.
        Assert.Equal("Kieli", GameObject.Find("Language Title").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void PlayStartsTheTutorialUntilItIsDoneAndThenOpensTheGarage()
    {
        Launch.First();
        // With the tutorial not done, Play loads the game scene on the prologue episode.
        Launch.Do("wait 2", "tap Play Button", "wait 1.5");
        Assert.Equal("GameScene", Application.loadedLevelName);
        Assert.True(GameInfo.Tutorial);
        Assert.Equal(Enums.Episode.Prologue, GameInfo.CurrentEpisodeData.Code);

        // Launch.Garage marks the tutorial completed, so Play now opens the garage in the menu
        // scene.
        Launch.Garage();
        Assert.Equal("MenuScene", Application.loadedLevelName);
    }
}
