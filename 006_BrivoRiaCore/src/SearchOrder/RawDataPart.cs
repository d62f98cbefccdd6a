/*
 * Keeps a list of named, weighted parts where a positive order is a position among the parts in
 * use and 0 means off, and works to keep the active orders packed as 1, 2, 3. RawDataPart raises a
 * changing event that may adjust the requested order, then a changed event after storing it.
 * RawDataParts attaches handlers to each part it adds or loads. It clamps the request in the
 * changing handler and shifts or renumbers the other parts in the changed handler. The changing
 * handler records the moving part and its old order in fields the changed handler reads, which
 * relies on the setter raising the two events in that order. The collection also reads and writes
 * its parts as XML.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

namespace BrivoRia.Core.SearchOrder
{
    /// <summary>
    /// One named entry with a weight and an order; only order changes raise events, Name cannot
    /// change after construction, and Weight is set without notifying anyone.
    /// </summary>
    public class RawDataPart
    {
        /// <summary>
        /// 0 means not in use and a positive value is a position among the active parts;
        /// constructors assign the fields directly, so building a part raises no events.
        /// </summary>
        private int _order;
        private double _weight;
        private string _name;

        public RawDataPart()
        {
            _order = 0;
            _weight = 0;
            _name = string.Empty;
        }

        public RawDataPart(int order, double weight, string name)
        {
            _order = order;
            _weight = weight;
            _name = name;
        }

        /// <summary>
        /// Copies the three values but none of the event subscribers, so the copy is not wired to
        /// any collection.
        /// </summary>
        public RawDataPart(RawDataPart rawDataPart)
        {
            _order = rawDataPart.Order;
            _weight = rawDataPart.Weight;
            _name = rawDataPart.Name;
        }

        #region Events handling

        /// <summary>
        /// Occurs when Order of the current part is changing.
        /// </summary>
        public event System.EventHandler<OrderChangeEventArgs> OrderChanging;
        /// <summary>
        /// Occurs when Order of the current part has changed.
        /// </summary>
        public event System.EventHandler<OrderChangeEventArgs> OrderChanged;
        /// <summary>
        /// Occurs when current part switching from off to on order.
        /// </summary>
        public event System.EventHandler UseEnabling;

        /// <summary>
        /// Raises the <see cref="OrderChanging"/> event.
        /// </summary>
        protected virtual void OnOrderChanging(ref int newOrder)
        {
            // Subscribers may rewrite e.NewOrder; reading it back into the ref parameter lets the
            // Order setter store the adjusted value instead of the requested one, and with no
            // subscribers the request passes through unchanged.
            OrderChangeEventArgs e = new OrderChangeEventArgs(Name, _order, newOrder);
            if (OrderChanging != null)
            {
                OrderChanging(this, e);

                newOrder = e.NewOrder;
            }
        }

        /// <summary>
        /// Raises the <see cref="OrderChanged"/> event.
        /// </summary>
        protected virtual void OnOrderChanged(int newOrder)
        {
            // The setter has already stored the new value in _order when this runs, so both order
            // values given to the arguments equal the new order.
            OrderChangeEventArgs e = new OrderChangeEventArgs(Name, _order, newOrder);
            if (OrderChanged != null)
            {
                OrderChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="UseEnabling"/> event.
        /// </summary>
        protected virtual void OnUseEnabling()
        {
            if (UseEnabling != null)
            {
                UseEnabling(this, null);
            }
        }

        #endregion Events handling

        public int Order
        {
            get
            {
                return _order;
            }
            set
            {
                // The changing event may adjust value, then the field is stored, then the changed
                // event sees the stored value; assigning the current value again still raises both
                // events.
                OnOrderChanging(ref value);

                _order = value;

                OnOrderChanged(value);
            }
        }

        public double Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                _weight = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// Switching on an inactive part does not assign an order itself: it raises UseEnabling,
        /// and the part gets an order only if a subscriber assigns one. Switching off assigns 0
        /// through Order so subscribers see it, and setting the state it already has does nothing.
        /// </summary>
        public bool Use
        {
            get
            {
                return _order > 0;
            }
            set
            {
                if (value != _order > 0)
                {
                    if (value)
                    {// будет включен
                        OnUseEnabling();
                    }
                    else
                    {
                        this.Order = 0;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores its own copies of added parts and attaches its three handlers to each part stored
    /// through Add or GetFromXmlString; parts placed into Data directly get none.
    /// </summary>
    public class RawDataParts : IEnumerable<RawDataPart>
    {
        private readonly List<RawDataPart> _rawData;
        /// <summary>
        /// Written by the changing handler and read by the changed handler for the same assignment;
        /// an old order of -1 means no change is pending.
        /// </summary>
        private RawDataPart _currentChangingPart;
        private int _currentChangingPartOldOrder;

        public RawDataParts()
        {
            _rawData = new List<RawDataPart>();
            _currentChangingPart = null;
            _currentChangingPartOldOrder = -1;
        }

        public RawDataParts(string xml)
        {
            _rawData = new List<RawDataPart>();

            _currentChangingPart = null;
            _currentChangingPartOldOrder = -1;

            // Null or empty text leaves the collection empty without parsing; other text is
            // parsed, and malformed XML makes LoadXml throw.
            if (xml != null && xml != string.Empty)
            {
                GetFromXmlString(xml);
            }
        }

        /// <summary>
        /// Wrapper for normalizing new changes of order of part.
		/// Will change the order of other parts if needed.
        /// </summary>
        private void WrapForNormalize()
        {
            // нормализация порядков
            RawDataPart[] parts = _rawData.OrderBy(l => l.Order).ToArray();
            // The snapshot is sorted once, so the array keeps its sequence while the parts' orders
            // move. Every assignment goes through the Order setter, so attached handlers may clamp
            // or shift values on the way; sorted orders 0, 2, 5 end as 0, 1, 2.
            for (int j = 0; j < parts.Length - 1; j++)
            {
                int orderGap = parts[j + 1].Order - parts[j].Order;
                if (orderGap > 1)
                {
                    for (int i = j + 1; i < parts.Length; i++)
                    {
                        // Shifts every later part, not only the next one, so the gaps further
                        // along keep their size and are closed by later iterations.
                        parts[i].Order -= orderGap - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Добавляение нового параметра для обработки данных
        /// </summary>
        /// <param name="rawDataPart">параметр для добавления</param>
        public void Add(RawDataPart rawDataPart)
        {
            // Only nonzero orders count as taken, so a part added with order 0 keeps 0 and stays
            // inactive; a free positive order is kept as given and left to normalization.
            int order = -1;

            // if this.Order is in this.Data than find new Order for new part
            if (_rawData.Select(l => l.Order).Where(l => l != 0).Contains(rawDataPart.Order))
            {
                int[] orders = _rawData.Select(l => l.Order).Where(l => l != 0).OrderBy(l => l).ToArray();
                int result = 0;
                int i = 0;
                // Finds the first free number counting up from 1: with existing orders 1, 2, 4 and
                // a new part asking for 2, result reaches 2 and 4 minus 2 exceeds 1, giving 3;
                // with 1, 2, 3 the loop runs out and the check after it gives 4.
                for (; i < orders.Length; i++)
                {
                    if (orders[i] - result > 1)
                    {
                        order = result + 1;
                        break;
                    }
                    else
                    {
                        result++;
                    }
                }

                if (i == orders.Length)
                {
                    order = result + 1;
                }
            }
            else
            {
                // else then hold for future normalizations
                order = rawDataPart.Order;
            }
            // Stores a fresh copy, so later changes to the caller's object, including its Order,
            // are not seen by this collection.
            var part = new RawDataPart(order, rawDataPart.Weight, rawDataPart.Name);
            _rawData.Add(part);

            // Normalization runs before the new part's handlers are attached, so its own moves
            // here reach no collection handler, while moves of existing parts still do.
            this.WrapForNormalize();

            part.OrderChanging += OnOrderChangingHandler;
            part.OrderChanged += OnOrderChangedHandler;
            part.UseEnabling += UseEnablingHandler;
        }

        public bool GetFromXmlString(string xmlString)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(xmlString);

            bool result = true;

            // Replaces all contents and resets the pending change; orders are kept as read,
            // without the duplicate resolution and gap closing that Add performs.
            _rawData.Clear();

            _currentChangingPart = null;
            _currentChangingPartOldOrder = -1;

            foreach (XmlNode filterSettingNode in xmlDocument.SelectNodes(@"//Parts/Part"))
            {
                // A Part missing its Name attribute or its Order or Weight element throws instead
                // of lowering the result; parts are still added when a number fails to parse.
                string name = filterSettingNode.Attributes["Name"].InnerText;
                int order = 0;
                // The return value is false once any order or weight fails to parse; both parses
                // use the current culture, as does the weight formatting in CreateXmlString.
                result = result && int.TryParse(filterSettingNode["Order"].InnerText, out order);

                double weight = 0;
                result = result && double.TryParse(filterSettingNode["Weight"].InnerText, out weight);

                var part = new RawDataPart(order, weight, name);
                part.OrderChanging += OnOrderChangingHandler;
                part.OrderChanged += OnOrderChangedHandler;
                part.UseEnabling += UseEnablingHandler;

                _rawData.Add(part);
            }

            return result;
        }

        public string CreateXmlString()
        {
            XmlDocument xmlDocument = new XmlDocument();

            // The output has an XML declaration, one Parts root and a Part per entry in list
            // order, each with a Name attribute and Order and Weight child elements, the layout
            // GetFromXmlString reads.
            XmlNode docNode = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(docNode);

            XmlNode partsNode = xmlDocument.CreateElement("Parts");
            xmlDocument.AppendChild(partsNode);

            XmlNode partNode;
            XmlAttribute att;
            XmlNode orderNode;
            XmlNode weightNode;
            foreach (var part in _rawData)
            {
                partNode = xmlDocument.CreateElement("Part");

                att = xmlDocument.CreateAttribute("Name");
                att.Value = part.Name;
                partNode.Attributes.Append(att);

                orderNode = xmlDocument.CreateElement("Order");
                partNode.AppendChild(orderNode);
                orderNode.AppendChild(xmlDocument.CreateTextNode(part.Order.ToString()));

                weightNode = xmlDocument.CreateElement("Weight");
                partNode.AppendChild(weightNode);
                // The weight is rounded to two decimals, so 1.234 is written as 1.23 and reloads
                // as 1.23.
                weightNode.AppendChild(xmlDocument.CreateTextNode(part.Weight.ToString("F2")));

                partsNode.AppendChild(partNode);
            }

            using (StringWriter stringWriter = new StringWriter())
            {
                using (XmlWriter xmlTextWriter = XmlWriter.Create(stringWriter))
                {
                    xmlDocument.WriteTo(xmlTextWriter);
                    // The XmlWriter may still hold buffered output, so it is flushed before the
                    // builder's text is taken.
                    xmlTextWriter.Flush();
                    return stringWriter.GetStringBuilder().ToString();
                }
            }
        }

        public RawDataPart this[string name]
        {
            get
            {
                return _rawData.FirstOrDefault(l => l.Name == name);
            }
            set
            {
                // Adds only when no part has that name, so assigning to an existing name is
                // ignored; the added part keeps value's own Name, which may differ from the index.
                RawDataPart partOrNull = _rawData.FirstOrDefault(l => l.Name == name);
                if (partOrNull == null)
                {
                    this.Add(value);
                }
            }
        }

        public List<RawDataPart> Data
        {
            get
            {
                // Returns the live list, so parts added or removed through it bypass Add's order
                // handling and handler wiring.
                return _rawData;
            }
        }

        System.Collections.Generic.IEnumerator<RawDataPart> System.Collections.Generic.IEnumerable<RawDataPart>.GetEnumerator()
        {
            return _rawData.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _rawData.GetEnumerator();
        }

        /// <summary>
        /// Event handler for OrderChanging event of the RawDataPart.
        /// Keep memory to handle it in OnOrderChandedHandler event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOrderChangingHandler(object sender, OrderChangeEventArgs e)
        {
            // A sender that is not a RawDataPart leaves this null, so the changed handler stops
            // before shifting any part.
            _currentChangingPart = sender as RawDataPart;
            _currentChangingPartOldOrder = e.Order;

            // Keeps the request within 0..the last usable slot, which is the active count for an
            // active part and one more for an inactive part. With 4 parts at 1, 2, 3, 0, moving an
            // active part to 7 gives 3, and -2 becomes 0.
            int maxOrder = _rawData.Count(l => l.Order > 0) + (e.Order > 0 ? 0 : 1);
            if (e.NewOrder > maxOrder)
            {// prevent out of retange
                e.NewOrder = maxOrder;
            }

            if (e.NewOrder < 0)
            {// prevent less than 0
                e.NewOrder = 0;
            }
        }

        /// <summary>
        /// Event handler for OrderChaned event of the RawDataPart.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOrderChangedHandler(object sender, OrderChangeEventArgs e)
        {
            // now you have final new Order numeration. change all others.
            int currentOrder = e.Order;

            // An order of 0 means the part was switched off, and normalization closes the hole it
            // left in the active orders.
            if (currentOrder == 0)
            {// just when not again not changing (for set this.Use = false)
                this.WrapForNormalize();
                return;
            }

            if (currentOrder < 0)
            {// prevent less than 0
                currentOrder = 0;
            }
            if (currentOrder > _rawData.Count)
            {// prevent out of retange
                currentOrder = _rawData.Count();
            }

            // Returns when the changing handler recorded no part or the recorded change was
            // already handled.
            if (_currentChangingPartOldOrder < 0 || _currentChangingPart == null)
            {
                return;
            }
            // The part was inactive, so it goes after the last active part, capped at Count,
            // instead of the requested slot. Handlers are detached around the assignment so the
            // other parts keep their orders.
            if (_currentChangingPartOldOrder == 0)
            {// now you are entering to process
                int newOrder = _rawData.Where(l => l != _currentChangingPart).Select(l => l.Order).DefaultIfEmpty(0).Max() + 1;
                if (newOrder > _rawData.Count)
                {
                    newOrder = _rawData.Count;
                }
                RawDataPart changingPart = _currentChangingPart;
                changingPart.OrderChanged -= OnOrderChangedHandler;
                changingPart.OrderChanging -= OnOrderChangingHandler;
                changingPart.Order = newOrder;
                changingPart.OrderChanged += OnOrderChangedHandler;
                changingPart.OrderChanging += OnOrderChangingHandler;
                return;
            }
            else
            {
                // Makes room among the other active parts: moving a part from 2 to 4 lowers the
                // parts at 3 and 4 by one, and moving it from 4 to 2 raises those at 2 and 3.
                // Handlers are detached around each shift so these assignments are not clamped and
                // start no nested shift that would overwrite the recorded state.
                foreach (var part in _rawData)
                {
                    if (part.Order > 0 && part != _currentChangingPart)
                    {
                        part.OrderChanged -= OnOrderChangedHandler;
                        part.OrderChanging -= OnOrderChangingHandler;
                        if (currentOrder > _currentChangingPartOldOrder)
                        {// up
                            if (part.Order <= currentOrder && part.Order > _currentChangingPartOldOrder)
                            {
                                part.Order--;
                            }
                        }
                        else if (currentOrder < _currentChangingPartOldOrder)
                        {// down
                            if (part.Order >= currentOrder && part.Order < _currentChangingPartOldOrder)
                            {
                                part.Order++;
                            }
                        }
                        part.OrderChanged += OnOrderChangedHandler;
                        part.OrderChanging += OnOrderChangingHandler;
                    }
                }
            }

            // Marks the change as handled, so a changed event arriving without a fresh changing
            // event returns early.
            _currentChangingPartOldOrder = -1;
        }

        /// <summary>
        /// Event handler for UseEnabling event of the RawDataPart.
        /// </summary>
        private void UseEnablingHandler(object sender, System.EventArgs e)
        {
            RawDataPart part = sender as RawDataPart;
            if (part != null)
            {
                // Places the part after the highest order, capped at the part count: with three
                // parts at 1, 2 and 0, enabling the third gives 3.
                int newOrder = _rawData.Max(l => l.Order) + 1;
                if (newOrder > _rawData.Count)
                {
                    newOrder = _rawData.Count;
                }

                // command without change all others
                part.OrderChanged -= OnOrderChangedHandler;
                part.OrderChanging -= OnOrderChangingHandler;

                part.Order = newOrder;

                part.OrderChanged += OnOrderChangedHandler;
                part.OrderChanging += OnOrderChangingHandler;
            }
        }
    }

}
