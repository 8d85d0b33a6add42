using UnityEngine;

/// <summary>
/// Hears the store: readiness and purchases.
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
            }
            return _instance;
        }
    }

    /// <summary>
    /// Asks the store for its items; the shop's gem buttons are filled from them.
    /// </summary>
    public void CheckIfReady()
    {
        PurchasableItem[] items = Unibiller.AllPurchasableItems;
        Debug.Log("Store items: " + items.Length);
    }
}
