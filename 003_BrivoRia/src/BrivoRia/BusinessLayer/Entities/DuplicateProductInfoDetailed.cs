/*
 * Holds one field value together with a description, an item category, and a data set's caption
 * and description.
 */
namespace BrivoRia.BusinessLayer.Entities
{
    public class DuplicateProductInfoDetailed {
        public string FieldValue { get; set; }
        public string Description { get; set; }
        public string ItemCategory { get; set; }
        public string DataSetCaption { get; set; }
        public string DataSetDescription { get; set; }
    }
}
