/*
 * The base shop entry, with name, description, price and credit type. Refresh forwards to the
 * overridable RefreshItem, which does nothing here.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{

    public string Name;
    public string Description;
    public int Price;

    public Enums.CreditType CreditType;

    public void Refresh()
    {
        this.RefreshItem();
    }

    protected virtual void RefreshItem()
    {
    }
}
