/*
 * A shop entry for one vehicle. Awake looks up the vehicle record in PlayerProgression by CarCode,
 * and OnEnable copies its name, description and base price into the shared ShopItem fields.
 * RefreshItem then lays out the child objects depending on whether the vehicle is bought.
 * HillbillyCar entries skip the layout step.
 */
using UnityEngine;

public class CarItem : ShopItem {

    public Enums.Vehicle CarCode;
    public FreakData.Vehicle Vehicle;

    private void Awake()
    {
        // The integer value of CarCode is the list index, so every code used in the scene must
        // fall inside PlayerProgression.Vehicles.
        this.Vehicle = PlayerProgression.Vehicles[(int)CarCode];
    }

    private void OnEnable()
    {
        Name = Vehicle.Name;
        Description = Vehicle.Description;
        Price = Vehicle.BasePrice;
    }

    private void Start()
    {
        // RefreshItem makes the same check, so a HillbillyCar entry keeps its default layout both
        // at start and on later Refresh calls.
        if (Vehicle is FreakData.HillbillyCar)
            return;

        RefreshItem();
    }

    protected override void RefreshItem()
    {
        if (Vehicle is FreakData.HillbillyCar)
            return;

        if (Vehicle.Bought == true)
        {
            // A bought vehicle hides its price tag, shows the panel, and moves the name and
            // description to fixed world heights of -2.5 and -3.0.
            this.transform.FindChild("Price Tag").gameObject.SetActive(false);

            this.transform.FindChild("Panel").GetComponent<SpriteRenderer>().enabled = true;

            var name = this.transform.FindChild("Car Name Text");
            var desc = this.transform.FindChild("Car Description Text");
            name.position = new Vector3(name.position.x, -2.5f, name.position.z);
            desc.position = new Vector3(desc.position.x, -3.0f, desc.position.z);
            desc.GetComponent<TextMesh>().fontSize = 34;
            // Color takes channels from 0 to 1, so grey 178 of 255.
            desc.GetComponent<TextMesh>().color = new Color(178f / 255f, 178f / 255f, 178f / 255f);
        }
        else
        {
            // An unbought vehicle only gets its base price written into the tag text.
            this.transform.FindChild("Price Tag/Price Text").GetComponent<TextMesh>().text = Vehicle.BasePrice.ToString();
        }
    }

    /// <summary>
    /// This re-reads only the name and description; Price keeps the value set in OnEnable.
    /// </summary>
    public void Retranslate()
    {
        Name = Vehicle.Name;
        Description = Vehicle.Description;
    }
}
