/*
 * Holds the data of one named regular expression: its category, description, expression text,
 * type, priority and a one-character code. It also keeps a list of other expressions it contains,
 * a RegexpTree and a storage Regexp record. Every member is a plain property over a field, with no
 * validation or derived values.
 */
using BrivoRia.Core.Trees;
using BrivoRia.Storage.MsSqlStorage;
using System;
using System.Collections.Generic;

namespace BrivoRia.BusinessLayer.RegularExpression.Generator
{
    public class BaseRegularExpression
    {
        string name;
        string categoryName;
        RegexpType type;
        char regexpCode;
        string description;
        string expression;
        /// <summary>
        /// Holds other instances this expression contains as references, so edits to a child are
        /// visible through every parent that lists it.
        /// </summary>
        List<BaseRegularExpression> contains;
        byte priority;
        /// <summary>
        /// The constructor sets neither this tree nor the storage record below, so both stay null
        /// until assigned, and nothing here keeps them in step with Expression.
        /// </summary>
        RegexpTree regularExpression;
        BrivoRia.Storage.MsSqlStorage.Regexp regexp;

        /// <summary>
        /// Assigns through the properties and starts Contains as an empty list, so Contains is
        /// non-null unless its setter later assigns null. RegexpCode stays '\0' until set.
        /// </summary>
        public BaseRegularExpression(string name, string categoryName, string description, string expression, RegexpType type, byte priority)
        {
            this.Name = name;
            this.CategoryName = categoryName;
            this.Description = description;
            this.Expression = expression;
            this.Priority = priority;
            this.Type = type;
            this.Contains = new List<BaseRegularExpression>();
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string CategoryName
        {
            get
            {
                return this.categoryName;
            }
            set
            {
                this.categoryName = value;
            }
        }

        // This property determines will be regular expression used for identifying B2C2B2B
        public RegexpType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        public char RegexpCode
        {
            get
            {
                return this.regexpCode;
            }
            set { this.regexpCode = value; }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set { this.description = value; }
        }

        public string Expression
        {
            get
            {
                return this.expression;
            }
            set
            {
                this.expression = value;
            }
        }

        public List<BaseRegularExpression> Contains
        {
            get
            {
                return this.contains;
            }
            set
            {
                this.contains = value;
            }
        }

        /// <summary>
        /// As a byte, priority ranges from 0 to 255.
        /// </summary>
        public byte Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                priority = value;
            }
        }

        public RegexpTree RegularExpression
        {
            get
            {
                return this.regularExpression;
            }
            set
            {
                this.regularExpression = value;
            }
        }

        public BrivoRia.Storage.MsSqlStorage.Regexp Regexp
        {
            get
            {
                return this.regexp;
            }
            set
            {
                this.regexp = value;
            }
        }


    }
}
