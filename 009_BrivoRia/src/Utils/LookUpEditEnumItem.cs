using System;

namespace BrivoRia.Utils
{
    /// <summary>
    /// One member of an enum as a lookup editor lists it: its value and the text shown for it.
    /// </summary>
    public class LookUpEditEnumItem<TEnumType>
    {
        public LookUpEditEnumItem(string name)
        {
            Value = (TEnumType)Enum.Parse(typeof(TEnumType), name);
            Description = EnumDescriptor.GetDescription((Enum)(object)Value);
        }

        public TEnumType Value { get; private set; }

        public string Description { get; private set; }
    }
}
