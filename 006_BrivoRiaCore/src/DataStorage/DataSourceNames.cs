namespace BrivoRia.Core.DataStorage
{
    public static class DataSourceNames
    {
        /// <summary>
        /// Name of the root category of a hierarchy generated from a data source.
        /// </summary>
        public const string RulesDefinitionRootCategory = "Root";
    }
}
