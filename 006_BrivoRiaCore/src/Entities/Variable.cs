/*
 * Plain data holder for a named variable: a variable name, a display name, a string value and a
 * Guid relation id. All four properties are unvalidated get/set wrappers over private fields, and
 * RelationId stays Guid.Empty until it is set.
 */
using System;

namespace BrivoRia.Core.Entities
{
    public class Variable
    {
        private string _variableName;
        private string _name;
        private string _value;
        private Guid _relationId;

        public string VariableName
        {
            get { return _variableName; }
            set { _variableName = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public Guid RelationId
        {
            get { return _relationId; }
            set { _relationId = value; }
        }
    }
}
