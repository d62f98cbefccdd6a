namespace cymetix.Data
{
    /// <summary>
    /// Column identifiers for the field settings grid; the member order may be used as column
    /// positions.
    /// </summary>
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
        Acronym,
        MasterOnThisField,
        Ascending4MasterRecord
    }

    internal enum FilterStorageFields
    {
        Name,
        Filter
    }

    public enum GridNames
    {
        SingleGrid,
        DeleteDuplicatesLeaveLongestGrid
    }
}
namespace cymetix.Data.MatchDefinition
{
    /// <summary>
    /// Columns of the per-field merge settings that decide which record becomes the master.
    /// </summary>
    public enum MergeStaticFields
    {
            Name, 
            MergeUsingThisField, 
            Ascending
    }
    public enum MergeStorageFields
    {
        Ascending,
        MergePriorityIndex,
        MergeUsingThisField
    }
    /// <summary>
    /// Column set of a match definition; MatchDefinitionIndex ties each row to its definition.
    /// </summary>
    public enum StaticFields  
    {
        Name  , 
        PrimaryKey  , 
        Selected  , 
        ToTransfer  , 
        Fuzzy  , 
        ExactMatch  , 
        CrossColumn  , 
        MappedOrdinal  , 
        HierarchyIndex  , 
        Algo  , 
        FuzzyLevel  , 
        Acronym, 
        MasterOnThis,
        Order ,
        MatchDefinitionIndex
    }
    internal enum TypedMatchKeysColumns
    {
        Keys
    }
}
