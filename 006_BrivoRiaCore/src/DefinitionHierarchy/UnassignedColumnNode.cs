namespace BrivoRia.Core.DefinitionHierarchy
{
    /// <summary>
    /// The column that holds the rules no output column takes.
    /// </summary>
    public class UnassignedColumnNode : ColumnNode
    {
        public UnassignedColumnNode(int uiId, string name = null) : base(uiId, name)
        {
        }
    }
}
