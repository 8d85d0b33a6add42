/*
 * A freak item with a count backed by _shots, set to three on construction. Its price depends on
 * whether it has been bought.
 */
using UnityEngine;

namespace FreakData {
    public class Boost : FreakItem {
        private int _shots;

        public Boost() {
            // This assignment goes through the overridden Count, so it sets _shots.
            this.Count = 3;
        }

        public override Enums.FreakItem ID {
            get {
                return Enums.FreakItem.Boost;
            }
        }

        public override bool Bought {
            get {
                return base.Bought;
            }
            set {
                base.Bought = value;
            }
        }
        /// <summary>
        /// The getter only mirrors Bought. A value written through the setter is stored in the base
        /// property, but this getter never reads it.
        /// </summary>
        public override bool Enabled {
            get {
                if (this.Bought)
                    return true;
                return false;
            }
            set {
                base.Enabled = value;
            }
        }
        /// <summary>
        /// The price is 100 while not bought and 15 once bought.
        /// </summary>
        public override int Price {
            get {
                if (!this.Bought)
                    return 100;
                else
                    return 15;
            }
        }
        public override int Count {
            get {
                return _shots;
            }
            set {
                _shots = value;
            }
        }
    }
}
