// Stand-in for the Unibill store plug-in. Billing is not rebuilt: the items come from the list that
// ships with the game (Resources/Store/Items.txt, one "name=local price" line each), and every purchase
// is answered unpaid a moment later, unless a test has approved the next one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PurchasableItem
{
    internal PurchasableItem(string name) { this.name = name; }

    public string name { get; private set; }
    public string localizedPriceString { get; internal set; }
}

public class Unibiller
{
    static PurchasableItem[] items;
    static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
    static bool approveNext;

    public static event Action<PurchasableItem> onPurchaseCompleteEvent;
    public static event Action<PurchasableItem> onPurchaseFailed;

    /// <summary>The store's items; their prices stay unknown until the store is initialised.</summary>
    public static PurchasableItem[] AllPurchasableItems
    {
        get
        {
            if (items == null)
            {
                List<PurchasableItem> list = new List<PurchasableItem>();
                TextAsset file = Resources.Load("Store/Items") as TextAsset;
                foreach (string line in file == null ? new string[0] : file.text.Split('\n'))
                {
                    int split = line.IndexOf('=');
                    if (split <= 0)
                        continue;
                    list.Add(new PurchasableItem(line.Substring(0, split)));
                    prices[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
                }
                items = list.ToArray();
            }
            return items;
        }
    }

    /// <summary>Connects to the store, which gives each item its local price.</summary>
    public static void Initialise()
    {
        foreach (PurchasableItem item in AllPurchasableItems)
            item.localizedPriceString = prices[item.name];
    }

    public static void initiatePurchase(PurchasableItem purchasable, string developerPayload = "")
    {
        bool paid = approveNext;
        approveNext = false;
        GameObject go = new GameObject("Store Answer");
        go.AddComponent<StoreAnswer>().Answer(purchasable, paid);
    }

    /// <summary>For tests only: the next purchase is completed and paid.</summary>
    public static void ApproveNextPurchase() { approveNext = true; }

    internal static void Report(PurchasableItem item, bool paid)
    {
        Debug.Log("Purchase " + (paid ? "completed: " : "not paid: ") + (item == null ? "nothing" : item.name));
        Action<PurchasableItem> answer = paid ? onPurchaseCompleteEvent : onPurchaseFailed;
        if (answer != null)
            answer(item);
    }
}

/// <summary>Delivers the store's answer to a purchase after the store's own dialog would have closed.</summary>
internal class StoreAnswer : MonoBehaviour
{
    PurchasableItem item;
    bool paid;

    internal void Answer(PurchasableItem item, bool paid)
    {
        this.item = item;
        this.paid = paid;
        Invoke("Deliver", 0.5f);
    }

    void Deliver()
    {
        Unibiller.Report(item, paid);
        Destroy(gameObject);
    }
}
