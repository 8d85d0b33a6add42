/*
 * A shop entry for one upgrade track of the current vehicle. Awake reads the vehicle's level for
 * UpgradeType and picks the language key. It then either locks the item at the top level or shows
 * the next price, coloured by whether credits cover it. OnEnable reruns Awake when the current
 * vehicle has changed, then loads the translated name and description. RefreshItem also reruns
 * Awake.
 */
using UnityEngine;

public class UpgradeItem : ShopItem {

    public Enums.CarUpgrade UpgradeType;
    public GameObject PriceTag;
    public bool MaxLevel
    {
        get;
        set;
    }
    public FreakData.Vehicle Vehicle;
    public int Level;
    public int NextLevelPrice;
    /// <summary>
    /// Set only by the UpgradeType switch in Awake, and used as the base for both translation keys.
    /// </summary>
    private string LanguageKey;

    private void Awake()
    {
        Vehicle = GameInfo.CurrentVehicle;
        switch (this.UpgradeType)
        {
            case Enums.CarUpgrade.TopSpeed:
                Level = Vehicle.TopSpeedUpgrades;
                this.LanguageKey = Constants.UPGRADE_TOPSPEED_LANGUAGE_KEY;
                break;
            case Enums.CarUpgrade.Spin:
                Level = Vehicle.SpinUpgrades;
                this.LanguageKey = Constants.UPGRADE_SPIN_LANGUAGE_KEY;
                break;
            case Enums.CarUpgrade.Suspension:
                Level = Vehicle.SuspensionUpgrades;
                this.LanguageKey = Constants.UPGRADE_SUSPENSION_LANGUAGE_KEY;
                break;
            case Enums.CarUpgrade.Tires:
                Level = Vehicle.TireUpgrades;
                this.LanguageKey = Constants.UPGRADE_TIRES_LANGUAGE_KEY;
                break;
            // An unknown type leaves Level and LanguageKey at their previous values.
            default:
                break;
        }
        // At or above VEHICLE_TOP_UPGRADE the item is marked maxed, its price tag is hidden and
        // its collider is turned off.
        if (Level >= Constants.VEHICLE_TOP_UPGRADE)
        {
            this.MaxLevel = true;
            PriceTag.SetActive(false);
            this.collider2D.enabled = false;
        }
        else
        {
            PriceTag.SetActive(true);
            // Level must be at least 1 here, since Prices is read at Level - 1. For example, level
            // 2 shows Prices[1].
            Price = (int)Vehicle.Prices[Level - 1];
            // Unlike freak items, upgrades check the normal credit balance.
            if (Shop.CanAfford(Enums.CreditType.Credits, Price))
            {
                this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().color = Color.white;
            }
            else
            {
                this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().color = Constants.DENIED_COLOR;
            }
            this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().text = Price.ToString();
        }
        this.transform.FindChild("Level Indicator").GetComponent<LevelBar>().SetLevel(this.Level);
    }

    private void OnEnable()
    {
        // Awake can turn the collider off but never turns it back on. It is re-enabled here before
        // Awake runs for a newly selected vehicle.
        if (Vehicle != GameInfo.CurrentVehicle)
        {
            this.collider2D.enabled = true;
            Awake();
        }
        Name = Translatable.GetTranslation(LanguageKey, false);
        // The description key is the name key with "Description" appended.
        Description = Translatable.GetTranslation(LanguageKey + "Description", false);
    }

    private void OnDisable()
    {
        this.transform.FindChild("Price Tag/Price Text").GetComponent<Translatable>().enabled = false;
    }

    protected override void RefreshItem()
    {
        Awake();
    }

    public void Retranslate()
    {
        // This re-reads only the text; the price and level stay as Awake set them.
        Name = Translatable.GetTranslation(LanguageKey, false);
        Description = Translatable.GetTranslation(LanguageKey + "Description", false);
    }
}
