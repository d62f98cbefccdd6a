/*
 * Moves the value stored under one dictionary key to another key, and returns false without
 * changing anything when the old key is absent.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using log4net;

namespace BrivoRia.ProcessingEngine.Tasks
{
    internal static class DictionaryExtensions
    {
        public static bool RenameOutcomeKey<TKey, TValue>(this Dictionary<TKey, TValue> container, TKey oldKey, TKey newKey)
        {
            if (!container.ContainsKey(oldKey))
                return false;

            TValue item = container[oldKey];
            container.Remove(oldKey);
            container.Add(newKey, item);
            return true;

        }
    }
}
