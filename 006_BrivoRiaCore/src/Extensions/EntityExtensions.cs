/*
 * Copies property values from one object onto another by reflection, pairing properties by name.
 * Assign walks the target's public properties and filters both sides through
 * IsPropertyValidAndNonPK. It records each value it overwrites, so that if a later property fails
 * it can put back every property already changed and report false instead of throwing.
 */
using System;
using System.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using log4net;

namespace BrivoRia.Core.Extensions
{
    public static class EntityExtensions
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(EntityExtensions));

        /// <summary>
        /// Shorthand that leaves primary-key columns untouched.
        /// </summary>
        public static bool Assign(this object assignee, object assignor)
        {
            return Assign(assignee, assignor, true);
        }

        /// <summary>
        /// Returns true when every matched property was copied. A target property with no
        /// same-named eligible source property is skipped silently.
        /// </summary>
        public static bool Assign(this object assignee, object assignor, bool excludePrimaryKey)
        {
            if (assignor == null)
            {
                throw new ArgumentNullException("Argument 'assignor' cannot be null.");
            }

            var properties = assignee.GetType().GetProperties();
            var sourceProperties = assignor.GetType().GetProperties();
            var oldValues = new Dictionary<System.Reflection.PropertyInfo, object>();
            foreach (var property in properties)
            {
                try
                {
                    if (IsPropertyValidAndNonPK(property, excludePrimaryKey))
                    {
                        // The source property must pass the same filter, so a read-only property
                        // on the source is never copied even if the target can write it.
                        var sourceProperty = sourceProperties.Where(l => l.Name == property.Name && IsPropertyValidAndNonPK(l, excludePrimaryKey)).FirstOrDefault();
                        if (sourceProperty != null)
                        {
                            var oldValue = property.GetValue(assignee, null);
                            property.SetValue(assignee, sourceProperty.GetValue(assignor, null), null);
                            // The old value is stored only after SetValue succeeds, so the
                            // property whose set threw is not in the rollback list.
                            oldValues.Add(property, oldValue);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error("Cannot set value as there are have no uniquest values in source", e);
                    // Rollback restores each property changed so far to its recorded value,
                    // leaving the target as it was before the call.
                    foreach (var key in oldValues.Keys)
                    {
                        key.SetValue(assignee, oldValues[key], null);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A property is eligible when it is writable and either has no LINQ to SQL
        /// ColumnAttribute, or primary keys are not excluded, or its first ColumnAttribute does not
        /// mark a primary key.
        /// </summary>
        private static bool IsPropertyValidAndNonPK(System.Reflection.PropertyInfo property, bool excludePrimaryKey)
        {
            if (property != null && property.CanWrite)
            {
                object[] attrs = property.GetCustomAttributes(typeof(ColumnAttribute), false);
                if (attrs.Count() == 0)
                {
                    return true;
                }

                if (!excludePrimaryKey || !((ColumnAttribute)attrs[0]).IsPrimaryKey)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
