using UnityEngine;

/// <summary>
/// Hears the store: it connects it and credits a completed gem purchase.
/// </summary>
public class BillingService
{
    private static BillingService _instance;

    public static BillingService Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BillingService();
                Unibiller.onPurchaseCompleteEvent += _instance.OnPurchaseComplete;
                Unibiller.onPurchaseFailed += _instance.OnPurchaseFailed;
            }
            return _instance;
        }
    }

    /// <summary>
    /// Connects the store, which gives its items their prices; the shop's gem buttons are filled
    /// from them.
    /// </summary>
    public void CheckIfReady()
    {
        Unibiller.Initialise();
        Debug.Log("Store items: " + Unibiller.AllPurchasableItems.Length);
    }

    /// <summary>
    /// The amount Shop.BuyPremiumCredits stored for this purchase becomes gems, and the player
    /// counts as paying from now on.
    /// </summary>
    private void OnPurchaseComplete(PurchasableItem item)
    {
        BellariaUtils.AddPremiumCredits(PlayerProgression.AmountOfPurchasedCurrency);
        PlayerProgression.Paid = true;
        BellariaUtils.SavePlayerData();
        UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
    }

    private void OnPurchaseFailed(PurchasableItem item)
    {
        UIManagerMenu.instance.SetLoadingMask(false, "Facebook.Processing");
    }
}
