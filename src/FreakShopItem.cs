/*
 * A shop entry for one freak item. On enable, it copies the Bought flag from the stored item whose
 * type matches FreakItemCode. A bought item hides its price tag; otherwise the price text is
 * coloured by whether premium credits cover Price, and the price is written into it. Refresh runs
 * the same path again.
 */
using UnityEngine;
public class FreakShopItem : ShopItem
{

    public Enums.ItemType ItemType;
    public Enums.FreakItem FreakItemCode;
    public GameObject PriceTag;
    /// <summary>
    /// A local copy of the stored item's flag, overwritten each time OnEnable runs.
    /// </summary>
    public bool Bought
    {
        get;
        set;
    }

    private void OnEnable()
    {
        switch (FreakItemCode)
        {
            case Enums.FreakItem.Boost:
                Bought = BellariaUtils.GetFreakItem<FreakData.Boost>().Bought;
                break;
            case Enums.FreakItem.GhostCar:
                Bought = BellariaUtils.GetFreakItem<FreakData.GhostCar>().Bought;
                break;
            case Enums.FreakItem.Helmet:
                Bought = BellariaUtils.GetFreakItem<FreakData.Helmet>().Bought;
                // A bought helmet also makes the scene's UIDude refresh.
                if (Bought == true)
                    FindObjectOfType<UIDude>().Refresh();
                break;
            case Enums.FreakItem.PowerGrip:
                Bought = BellariaUtils.GetFreakItem<FreakData.PowerGrip>().Bought;
                break;
            // Any other code leaves Bought at its previous value.
            default:
                break;
        }
        if (Bought == true)
        {
            PriceTag.SetActive(false);
        }
        else
        {
            // Affordability is always checked against premium credits, whatever the CreditType
            // field holds.
            if (Shop.CanAfford(Enums.CreditType.PremiumCredits, Price))
            {
                this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().color = Color.white;
            }
            else
            {
                this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().color = Constants.DENIED_COLOR;
            }
            this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().text = Price.ToString();
        }
    }

    protected override void RefreshItem()
    {
        // This reruns the whole enable path, so the Bought flag is re-read as well.
        this.OnEnable();
    }
 }
