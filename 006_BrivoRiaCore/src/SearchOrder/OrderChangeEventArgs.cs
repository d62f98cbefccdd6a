using System;

namespace BrivoRia.Core.SearchOrder
{
    /// <summary>
    /// Arguments of the order change events of a RawDataPart. NewOrder may be rewritten by a
    /// handler of OrderChanging.
    /// </summary>
    public class OrderChangeEventArgs : EventArgs
    {
        public OrderChangeEventArgs(string name, int order, int newOrder)
        {
            Name = name;
            Order = order;
            NewOrder = newOrder;
        }

        public string Name { get; private set; }

        public int Order { get; private set; }

        public int NewOrder { get; set; }
    }
}
