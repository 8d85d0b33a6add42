// Stand-in for the Unibill store plug-in. Billing is not rebuilt: the store lists no items and a
// purchase is never paid.
using UnityEngine;

public class PurchasableItem
{
    public string name { get; private set; }
    public string localizedPriceString { get; private set; }
}

public class Unibiller
{
    public static PurchasableItem[] AllPurchasableItems { get { return new PurchasableItem[0]; } }

    public static void initiatePurchase(PurchasableItem purchasable, string developerPayload = "")
    {
        Debug.Log("Purchase not completed: " + (purchasable == null ? "nothing" : purchasable.name));
    }
}
