/*
 * Static shop helpers: affordability checks against PlayerProgression balances, starting a
 * premium-currency purchase, and finding the cheapest remaining vehicle upgrade price.
 * BuyPremiumCredits starts the store purchase, shows the menu loading mask and returns true before
 * the purchase has finished.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Shop  {

    public static bool BuyCredits(int amount, float price)
    {
        return true;
    }



    public static bool BuyPremiumCredits(int amount, float price, PurchasableItem purchasableItem)
    {
        Debug.Log("Item to buy: " + purchasableItem.name);
        // The amount is only recorded on PlayerProgression; no balance changes in this method.
        PlayerProgression.AmountOfPurchasedCurrency = amount;
        Unibiller.initiatePurchase(purchasableItem);
        UIManagerMenu.instance.SetLoadingMask(true, 25f, "Facebook.Processing");
        
        return true;
    }



    /// <summary>
    /// A balance equal to the price counts as affordable; an unknown credit type gives false.
    /// </summary>
    public static bool CanAfford(Enums.CreditType creditType, int price)
    {
        bool result = false;

        switch (creditType)
        {
            case Enums.CreditType.Credits:
                if (PlayerProgression.Credits < price)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                break;
            case Enums.CreditType.PremiumCredits:
                if (PlayerProgression.PremiumCredits < price)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Gets the cheapest upgrade price from all the cars
    /// </summary>
    /// <returns></returns>
    public static int GetCheapestPrice()
    {
        // For each bought vehicle, takes its lowest upgrade level and, if that is below
        // VEHICLE_TOP_UPGRADE, the price from GetPriceForLevel(level - 1), keeping the smallest.
        // Returns int.MaxValue when no bought vehicle has an upgrade left.
        int result = int.MaxValue;
        int cheapestUpgrade = int.MaxValue;

        foreach (FreakData.Vehicle vehicle in PlayerProgression.Vehicles)
        {
            if (vehicle.Bought)
            {
                cheapestUpgrade = (new List<int> { vehicle.TopSpeedUpgrades, vehicle.SpinUpgrades, vehicle.SuspensionUpgrades, vehicle.TireUpgrades }).Min();

                if (cheapestUpgrade < Constants.VEHICLE_TOP_UPGRADE)
                {
                    if (vehicle.GetPriceForLevel(cheapestUpgrade - 1) < result)
                    {
                        result = vehicle.GetPriceForLevel(cheapestUpgrade - 1);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Gets the cheapest upgrade price from all the cars
    /// </summary>
    /// <returns></returns>
    public static int GetCheapestPrice(FreakData.Vehicle currentVehicle)
    {
        // Same rule for a single vehicle; returns int.MaxValue if it is not bought or is fully
        // upgraded.
        int result = int.MaxValue;
        int cheapestUpgrade = int.MaxValue;

        if (currentVehicle.Bought)
        {
            cheapestUpgrade = (new List<int> { currentVehicle.TopSpeedUpgrades, currentVehicle.SpinUpgrades, currentVehicle.SuspensionUpgrades, currentVehicle.TireUpgrades }).Min();
            
            if(cheapestUpgrade < Constants.VEHICLE_TOP_UPGRADE)
            {
                if (currentVehicle.GetPriceForLevel(cheapestUpgrade - 1) < result)
                {
                    result = currentVehicle.GetPriceForLevel(cheapestUpgrade - 1);
                }
            }
        }

        return result;
    }
}
