/*
 * An abstract base for purchasable items. Each subclass supplies an ID and a price, and may
 * override Bought, Enabled and Count.
 */
using UnityEngine;

namespace FreakData {
    public abstract class FreakItem {
        public abstract Enums.FreakItem ID { get; }
        public virtual bool Bought { get; set; }
        public virtual bool Enabled { get; set; }
        public virtual int Count { get; set; }
        public abstract int Price { get; }
    }
}
