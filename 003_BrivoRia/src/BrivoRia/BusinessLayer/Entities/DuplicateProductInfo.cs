/*
 * Holds a field name, a field value and a count of duplicates for that value.
 */
namespace BrivoRia.BusinessLayer.Entities
{
    public class DuplicateProductInfo {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public int DuplicatesCount { get; set; }
    }
}
