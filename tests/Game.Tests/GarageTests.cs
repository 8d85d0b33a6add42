/*
 * Drives the garage and tuning screens: tapping cars to select, buy or tune them, buying upgrades
 * and items with credits or gems, and the gem store. A tap on the current car opens tuning, while
 * a tap on another car first selects it. The default 5000 credits and 100 gems of a new data
 * folder are the budget that the expected balances are worked out from.
 */
using UnityEngine;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Car 1 is the first vehicle and already the current one, so tapping it opens tuning.
    /// </summary>
    static void InTuning()
    {
        Launch.Garage();
        Launch.Do("tap Car 1", "wait 1");
        Assert.Equal(Enums.Window.Tuning, GameInfo.CurrentWindow);
    }

    [Fact]
    public void ADragReleasedOnTheCurrentCarScrollsAndOpensNothing()
    {
        Launch.Garage();
        // Moving the car between hold and release turns the press into a drag, and the garage
        // window stays open.
        Launch.Do("hold Car 1", "wait 0.1");
        GameObject.Find("Car 1").transform.position += new Vector3(1f, 0f, 0f);
        Launch.Do("wait 0.1", "release Car 1", "wait 1");
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
    }

    [Fact]
    public void ACreditCarIsBoughtWithCreditsOrWithGemsForTheMissingCoins()
    {
        Launch.Garage();
        FreakData.Vehicle ghetto = PlayerProgression.Vehicles[1];
        // The first tap on another car only selects it and loads its prefab; the second tap buys
        // it.
        Launch.Do("tap Car 2", "wait 1");
        Assert.Same(ghetto, GameInfo.CurrentVehicle);
        Assert.Equal("LowRider", GameInfo.CarPrefab.name);

        Launch.Do("tap Car 2");
        Assert.True(ghetto.Bought);
        Assert.Equal(5000 - ghetto.BasePrice, PlayerProgression.Credits);

        Launch.Garage();
        ghetto = PlayerProgression.Vehicles[1];
        // With 100 credits the screen asks for 25 more coins at 10 gems; using the gems takes 10
        // of the 100 gems and leaves credits at the car's base price.
        PlayerProgression.Credits = 100;
        Launch.Do("tap Car 2", "wait 1", "tap Car 2");
        Assert.False(ghetto.Bought);
        Assert.Equal(Enums.Window.UseGems, GameInfo.CurrentWindow);
        Assert.Equal("25", Launch.Screen("Coins Missing Text"));
        Assert.Equal("10", Launch.Screen("Gems Needed Text"));

        Launch.Do("tap Use Gems Button");
        Assert.Equal(ghetto.BasePrice, PlayerProgression.Credits);
        Assert.Equal(90, PlayerProgression.PremiumCredits);
        Assert.Equal(Enums.Window.Garage, GameInfo.CurrentWindow);
    }

    [Fact]
    public void AnUpgradeChargesItsLevelsPriceUntilTheTopLevel()
    {
        InTuning();
        FreakData.Vehicle car = GameInfo.CurrentVehicle;
        Assert.Equal(car.GetPriceForLevel(0).ToString(), Launch.Screen("Top Speed Upgrade/Price Tag/Price Text"));

        // One tap charges GetPriceForLevel(0) from the 5000 credits and moves TopSpeedUpgrades to
        // 2.
        Launch.Do("tap Top Speed Upgrade");
        Assert.Equal(2, car.TopSpeedUpgrades);
        Assert.Equal(5000 - car.GetPriceForLevel(0), PlayerProgression.Credits);

        // At 7 upgrades, after Refresh, the item takes no taps; Host.Program.Run is called
        // directly because Launch.Do fails on any non-empty reply.
        car.TopSpeedUpgrades = 7;
        GameObject.Find("Top Speed Upgrade").GetComponent<UpgradeItem>().Refresh();
        Assert.Equal("Top Speed Upgrade takes no input\n", Host.Program.Run("tap Top Speed Upgrade"));
    }

    [Fact]
    public void TheBoostBuysThreeShotsAndAnOwnedGhostCarToggles()
    {
        InTuning();
        BellariaUtils.GetFreakItem<FreakData.GhostCar>().Bought = true;
        Launch.Do("tap Freak Tab Button", "tap Boost Item");
        // The boost uses all 100 starting gems and gives three shots.
        Assert.Equal(3, GameInfo.BoostCount);
        Assert.Equal(0, PlayerProgression.PremiumCredits);
        Assert.Equal("3", Launch.Screen("Boost Item/Shot Count"));

        Launch.Do("tap Ghost Car Item");
        Assert.True(GameInfo.GhostEnabled);
        Launch.Do("tap Ghost Car Item");
        Assert.False(GameInfo.GhostEnabled);
    }

    [Fact]
    public void AGemPackIsCreditedOnlyWhenTheStoreCompletesThePurchase()
    {
        Launch.Garage();
        Launch.Do("tap Shop Button");
        Assert.Equal("$0.99", Launch.Screen("Gem Pack 1/Credit Price Text"));
        Assert.False(UIManagerMenu.instance.OutOfOrderMask.activeSelf);

        // Without approval the purchase does not complete, gems stay at 100, and the loading mask
        // is cleared anyway.
        Launch.Do("tap Gem Pack 1", "wait 1");
        Assert.Equal(100, PlayerProgression.PremiumCredits);
        Assert.False(UIManagerMenu.instance.LoadingMask.activeSelf);

        // Approving the next purchase completes it: 100 gems are added and the player is marked as
        // paid.
        Unibiller.ApproveNextPurchase();
        Launch.Do("tap Gem Pack 1", "wait 1");
        Assert.Equal(200, PlayerProgression.PremiumCredits);
        Assert.True(PlayerProgression.Paid);
        Assert.False(UIManagerMenu.instance.LoadingMask.activeSelf);
    }
}
