/*
 * Plain data holder with two Guid identifiers, a property name and that property's default value
 * as a string.
 */
using System;

namespace BrivoRia.Storage.Entities
{
    public class AttributeDefaultValue
    {
        #region Properties

        public Guid AttributeId { get; set; }

        public Guid DefinitionId { get; set; }
        public string PropertyName { get; set; }
        public string DefaultValue { get; set; } 

        #endregion Properties
    }
}
