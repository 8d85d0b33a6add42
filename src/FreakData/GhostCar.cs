/*
 * A freak item with a fixed price of 450; Bought, Enabled and Count use the base auto-properties.
 */
using UnityEngine;

namespace FreakData
{
    public class GhostCar : FreakItem
    {
        public GhostCar()
        {
        }

        public override int Price
        {
            get { return 450; }
        }

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.GhostCar; }
        }
    }
}
