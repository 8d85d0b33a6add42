/*
 * A freak item with a fixed price of 20 and the inherited stored flags.
 */
using UnityEngine;

namespace FreakData
{
    public class Helmet : FreakItem
    {
        public Helmet()
        {
        }

        public override int Price
        {
            get { return 20; }
        }

        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.Helmet; }
        }
    }
}
