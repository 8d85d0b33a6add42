using UnityEngine;

/// <summary>
/// The fuel window: its fuel indicator, the watch-ad button and the unlimited-fuel button, which
/// carries this item and its gem price until fuel is unlimited.
/// </summary>
public class FuelDialog : ShopItem
{
    public FuelGod FuelIndicator;
    public GameObject UnlimitedFuelButton;

    void OnEnable()
    {
        UnlimitedFuelButton.GetComponent<Button>().ComponentParameter = this;
        Refresh();
    }

    protected override void RefreshItem()
    {
        FuelIndicator.Refresh();
        UnlimitedFuelButton.SetActive(!PlayerProgression.UnlimitedFuel);
    }
}
