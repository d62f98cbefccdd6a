/*
 * A named variable with a string value, tied to another record through the numeric RelationId.
 */
namespace BrivoRia.Core.Entities.Data
{
    public class Variable
    {
        public Variable()
        {

        }

        public string VariableName { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public long RelationId { get; set; }
    }
}
