/*
 * Lists eleven field attributes whose implicit values run from 0 for Name to 10 for Acronym.
 */
namespace BrivoRia.Data
{
    internal enum FieldsColumns
    {
        Name,
        PrimaryKey,
        Selected,
        Fuzzy,
        CrossColumn,
        Transfer,
        HierarchyIndex,
        MappedFieldName,
        Algo,
        FuzzyLevel,
        Acronym
    }
}
