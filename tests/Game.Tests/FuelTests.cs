/*
 * Checks how fuel refills over time, how a watched ad fills the tank once per twelve hours, and
 * how gem-bought unlimited fuel replaces the count. The fuel count and LastRefuel are set on the
 * progression, and then Launch.Again restarts on the same data folder, so the refill done at
 * start-up is what gets measured. Alongside it the full-tank notification under key 200 is
 * checked.
 */
using System;
using UnityEngine;
using Xunit;

public class FuelTests
{
    /// <summary>
    /// Expected and actual times come from DateTime.Now at different moments, so a five-second
    /// window on either side absorbs the time the game takes to run.
    /// </summary>
    static void AssertClose(DateTime expected, DateTime actual)
    {
        Assert.InRange((actual - expected).TotalSeconds, -5, 5);
    }

    [Fact]
    public void ALaunchAddsAUnitForEachFiveMinutesAndSchedulesTheFullTank()
    {
        Launch.First();
        PlayerProgression.Fuel = 7;
        PlayerProgression.LastRefuel = DateTime.Now.AddMinutes(-11);
        // 7 units with the last refuel 11 minutes ago: two whole five-minute steps give 9, the
        // leftover minute moves LastRefuel to one minute ago, and the last unit is due 4 minutes
        // from now.
        Launch.Again();

        Assert.Equal("9/10", Launch.Screen("Top Bar/Fuel Indicator/Fuel Text"));
        AssertClose(DateTime.Now.AddMinutes(-1), PlayerProgression.LastRefuel);
        AssertClose(DateTime.Now.AddMinutes(4), GameInfo.TimeForFullTank);
        AssertClose(GameInfo.TimeForFullTank, LocalNotificationService.Instance.Scheduled[200]);
        Launch.Do("wait 1");
        // One second into the menu the countdown reads 3:5x, just under the 4 minutes left.
        Assert.Matches("^3:5[0-9]$", Launch.Screen("Top Bar/Fuel Indicator/Fuel Timer Text"));

        // Overdue by two minutes while the menu runs: the next unit comes three minutes later.
        PlayerProgression.LastRefuel = DateTime.Now.AddMinutes(-7);
        Launch.Do("wait 1");
        Assert.Equal(10, PlayerProgression.Fuel);
        // Adding the unit moves LastRefuel forward by exactly five minutes, from seven to two
        // minutes ago, rather than to now.
        AssertClose(DateTime.Now.AddMinutes(-2), PlayerProgression.LastRefuel);
    }

    [Fact]
    public void AnAdFillsTheTankOnceEveryTwelveHours()
    {
        Launch.First();
        PlayerProgression.Fuel = 3;
        Launch.Again();
        // Below a full tank, the full-tank notification is scheduled.
        Assert.True(LocalNotificationService.Instance.Scheduled.ContainsKey(200));

        Launch.Do("wait 2", "tap Fuel Indicator", "tap Watch Ad Button");
        Assert.Equal(10, PlayerProgression.Fuel);
        Assert.Equal("10/10", Launch.Screen("Fuel Panel/Fuel Indicator/Fuel Text"));
        // A full tank after the ad cancels the notification, and the next allowed ad time is
        // stored as a PlayerPrefs string twelve hours ahead.
        Assert.False(LocalNotificationService.Instance.Scheduled.ContainsKey(200));
        AssertClose(DateTime.Now.AddHours(12), DateTime.Parse(PlayerPrefs.GetString("NextAdWatch")));

        PlayerProgression.Fuel = 5;
        Launch.Do("tap Watch Ad Button");
        // A second ad inside the twelve hours leaves the fuel as it was.
        Assert.Equal(5, PlayerProgression.Fuel);
    }

    [Fact]
    public void UnlimitedFuelCostsItsGemsAndThenRacesTakeNoFuelOrOpensTheShopOverTheGarage()
    {
        Launch.Garage();
        PlayerProgression.PremiumCredits = 600;
        Launch.Do("tap Fuel Indicator", "tap Unlimited Fuel Button");
        // 600 gems down to 100 means unlimited fuel costs 500; once it is bought, its button label
        // is hidden.
        Assert.Equal(100, PlayerProgression.PremiumCredits);
        Assert.True(PlayerProgression.UnlimitedFuel);
        Assert.Equal("\u221E", Launch.Screen("Top Bar/Fuel Indicator/Fuel Text"));
        Assert.Null(Launch.Screen("Unlimited Fuel Button/Label"));

        Launch.Do("key Escape", "tap Garage Panel/Previous Button", "tap Episode 1/Checkpoint 1", "tap Level Preview Panel/Play Button", "wait 2");
        Assert.Equal("GameScene", Application.loadedLevelName);
        // Starting a race with unlimited fuel leaves the count at 10.
        Assert.Equal(10, PlayerProgression.Fuel);

        Launch.Garage();
        PlayerProgression.PremiumCredits = 499;
        Launch.Do("tap Fuel Indicator", "tap Unlimited Fuel Button");
        // At 499 gems, one short of the price, the shop opens instead.
        Assert.Equal(Enums.Window.Shop, GameInfo.CurrentWindow);
        Assert.False(PlayerProgression.UnlimitedFuel);
        // The first Escape closes the shop, and the second reaches the quit prompt.
        Launch.Do("key Escape", "key Escape");
        Assert.Equal(Enums.Window.QuitConfirmation, GameInfo.CurrentWindow);
    }
}
