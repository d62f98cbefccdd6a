/*
 * Holds a data set id and a product item id paired with key, data and value strings.
 */
using System;

namespace BrivoRia.BusinessLayer.Entities
{
    public class DataSetListItem {

        public DataSetListItem() {

        }

        public Guid DataSetId { get; set; }
        public Guid ProductItemId { get; set; }
        public string Key { get; set; }
        public string Data { get; set; }
        public string Value { get; set; }
    }
}
