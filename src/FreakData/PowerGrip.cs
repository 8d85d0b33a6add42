/*
 * A shop item with a fixed price of 300 and the PowerGrip identifier.
 */
namespace FreakData
{
    public class PowerGrip :FreakItem
    {
        public PowerGrip()
        {

        }

        public override int Price
        {
            get { return 300; }
        }


        public override Enums.FreakItem ID
        {
            get { return Enums.FreakItem.PowerGrip; }
        }
     }
}
