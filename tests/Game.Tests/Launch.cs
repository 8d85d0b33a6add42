using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Starts the game through the host, as `dotnet run --project host` does, and drives it by its commands.</summary>
public static class Launch
{
    public static void First()
    {
        Fresh.Start();
        Host.Program.Start();
    }

    /// <summary>A first launch with the tutorial done, then play: the garage.</summary>
    public static void Garage()
    {
        First();
        PlayerProgression.TutorialCompleted = true;
        Do("wait 2", "tap Play Button", "wait 1");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
    }

    /// <summary>From the garage to the map, then Hillbilly checkpoint 1: the race.</summary>
    public static void Race()
    {
        Garage();
        Do("tap Garage Panel/Previous Button", "tap Episode 1/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 3");
        Assert.Equal("GameScene", Application.loadedLevelName);
    }

    /// <summary>Quits, then starts the game again on the same data folder.</summary>
    public static void Again()
    {
        Application.Quit();
        Fresh.Relaunch();
        Host.Program.Start();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Equal(string.Empty, Host.Program.Run(command));
            Assert.True(EngineHost.Errors.Count == 0, string.Join("\n", EngineHost.Errors));
        }
    }

    /// <summary>Runs the test with the machine set to the given culture.</summary>
    public static void InCulture(string culture, System.Action test)
    {
        CultureInfo machine = CultureInfo.CurrentCulture, ui = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(culture);
            test();
        }
        finally
        {
            CultureInfo.CurrentCulture = machine;
            CultureInfo.CurrentUICulture = ui;
        }
    }

    /// <summary>The text shown at the object path, or null when nothing is shown there.</summary>
    public static string Screen(string path)
    {
        foreach (KeyValuePair<string, string> text in EngineHost.ScreenTexts())
            if (text.Key == path || text.Key.EndsWith("/" + path))
                return text.Value;
        return null;
    }
}
