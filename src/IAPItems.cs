/*
 * Fills the premium-credit buttons with data from Unibiller's purchasable items, and finds the
 * item behind a pressed button. The out-of-order mask is shown first and hidden only if the first
 * item has a price string. GetPurchasableItem depends on _items, which InitAndFormat sets.
 */
using UnityEngine;



public class IAPItems : MonoBehaviour
{
    PurchasableItem[] _items;
    GameObject[] _purchaseCreditsButton; 
	// Use this for initialization
	void Start () {
	}

    public void InitAndFormat()
    {
        _items = null;
        UIManagerMenu.instance.OutOfOrderMask.SetActive(true);
        Debug.Log("Don't know if there is purchases out of order on");
        _items = Unibiller.AllPurchasableItems;
        _purchaseCreditsButton = GameObject.FindGameObjectsWithTag("premium_credits_button");
        // Only the first item's price is checked. If it is null, nothing is filled and the mask
        // stays visible.
        if (_items[0].localizedPriceString != null)
        {
            UIManagerMenu.instance.OutOfOrderMask.SetActive(false);
            Debug.Log("Items: " + _items.Length);
            for (int i = 0; i < _items.Length; i++)
            {
                Debug.Log("Name: " + _items[i].name + "Price: " + _items[i].localizedPriceString);
                int gems;
                // An item name like "Gems 500" gives 500. If parsing fails, gems is 0.
                int.TryParse(_items[i].name.Replace("Gems ", string.Empty), out gems);

                _purchaseCreditsButton[i].GetComponent<Button>().Parameter = gems;
                _purchaseCreditsButton[i].transform.Find("Credit Amount Text").GetComponent<TextMesh>().text = _items[i].name;
                _purchaseCreditsButton[i].transform.Find("Credit Price Text").GetComponent<TextMesh>().text = _items[i].localizedPriceString;
                // Stops after filling button index Length-2. With 5 buttons, indices 0 to 3 are
                // filled, and fewer if there are fewer items.
                if (i == _purchaseCreditsButton.Length-2)
                {
                    break;
                }

            }
            Debug.Log("Print buttons");
            foreach (var item in _purchaseCreditsButton)
            {
                Debug.Log(item.name);
            }
        }

    }
    public PurchasableItem GetPurchasableItem(Transform transform)
    {
        for (int i = 0; i < _items.Length; i++)
        {
            // Substring match against the button's displayed amount text, where the item name was
            // written. The first match wins, and null is returned if nothing matches.
            if (_items[i].name.Contains(transform.Find("Credit Amount Text").GetComponent<TextMesh>().text) == true)
	        {
                return _items[i];
	        }
        }
        return null;
    }
}
