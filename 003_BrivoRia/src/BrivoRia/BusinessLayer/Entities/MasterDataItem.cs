using System;

namespace BrivoRia.BusinessLayer.Entities
{
    /// <summary>
    /// A product item of the selected data sets as the master data screens show it.
    /// </summary>
    public class MasterDataItem
    {
        public Guid Id { get; set; }
        public int GroupId { get; set; }
        public int ItemsInGroup { get; set; }
        public string Key { get; set; }
        public string Description { get; set; }
        public int TextLength { get; set; }
        public ProductItemType Type { get; set; }
        public bool Selected { get; set; }
    }
}
