using System;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// Raised by the hierarchy workspace when the user asks to edit an attribute of a category.
    /// </summary>
    public class QueryPropertyChangedEventArgs : EventArgs
    {
        public QueryPropertyChangedEventArgs(string propertyName, Guid definitionId)
        {
            PropertyName = propertyName;
            DefinitionId = definitionId;
        }

        public string PropertyName { get; private set; }

        public Guid DefinitionId { get; private set; }
    }
}
