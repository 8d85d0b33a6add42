/*
 * Shows the premium boost item in the shop once it has been bought: the shot count, plus a
 * buy-more button whose price text turns white or DENIED_COLOR depending on whether the player can
 * afford it. If the boost is not bought, nothing is changed.
 */
using UnityEngine;
using System.Linq;

public class BoostItem : ShopItem
{
	public TextMesh BoostCountText;

	public GameObject BuyShotButton;

	public GameObject ShotCount;
	public GameObject ShotText;


	private int boostCount;


	// Use this for initialization
	void Start()
	{
        RefreshItem();
	}

    public void RefreshItem()
    {
        FreakData.Boost boost = BellariaUtils.GetFreakItem<FreakData.Boost>();
        if (boost.Bought)
        {
            // The buy button shows only below 99 boosts and is hidden at 99 or more.
            if (boost.Count < 99)
            {
                BuyShotButton.SetActive(true);
                // Hands this item to the button as its parameter for the purchase.
                BuyShotButton.GetComponent<Button>().ComponentParameter = this;

                if (Shop.CanAfford(Enums.CreditType.PremiumCredits, boost.Price))
                {
                    transform.FindChild("Buy Shot Button/Price Text").GetComponent<TextMesh>().color = Color.white;
                }
                else
                {
                    transform.FindChild("Buy Shot Button/Price Text").GetComponent<TextMesh>().color = Constants.DENIED_COLOR;
                }
            }
            else
            {
                BuyShotButton.SetActive(false);
            }

            ShotCount.SetActive(true);
            ShotText.SetActive(true);

            ShotCount.GetComponent<TextMesh>().text = boost.Count.ToString();
        }
    }
}
