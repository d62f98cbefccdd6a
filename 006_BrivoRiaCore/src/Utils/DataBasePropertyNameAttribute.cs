using System;

namespace BrivoRia.Core.Utils
{
    /// <summary>
    /// Names the database column that fills a property when its name differs from the property's.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DataBasePropertyNameAttribute : Attribute
    {
        public DataBasePropertyNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
