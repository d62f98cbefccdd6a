/*
 * Stores property values in a dictionary keyed by name and raises an untyped PropertyChanged event
 * when a value is first added or replaced by an unequal one. Subclasses read through GetValue and
 * write through SetValue, so handlers run only on real changes.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.Core.Entities.Data.PropertyObjects
{
    public class PropertiesBase
    {
        public event EventHandler PropertyChanged;

        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        protected T GetValue<T>(string name)
        {
            if (!properties.ContainsKey(name))
            {
                // A name that was never set reads as the type's default, such as 0 for int or
                // false for bool.
                return default(T);
            }

            // Unboxing needs the exact stored type: an int stored under a name and read as long
            // throws InvalidCastException.
            return (T)properties[name];
        }

        protected void SetValue(string name, object value)
        {
            if (!properties.ContainsKey(name))
            {
                // The first write of a name always raises the event, even when the value equals
                // the type's default.
                properties.Add(name, value);
                RaisePropertyChangedEvent();
                return;
            }

            // The static Equals treats two nulls as equal and otherwise calls the stored value's
            // Equals, so setting the same value again raises nothing.
            if (Equals(properties[name], value))
            {
                return;
            }

            properties[name] = value;

            RaisePropertyChangedEvent();
        }

        private void RaisePropertyChangedEvent()
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, EventArgs.Empty);
            }
        }
    }
}
