/*
 * Describes one standard value with its text, item definition, an ImportField attribute, an
 * occurrence count and a custom flag, and shows Text through ToString.
 */
using System;

namespace BrivoRia.Core.Entities
{
    public class Standard : ICloneable
    {
        private string _text;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        private string _itemDefinition;

        public string ItemDefinition
        {
            get { return _itemDefinition; }
            set { _itemDefinition = value; }
        }

        private ImportField _attribute;

        public ImportField Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        private int _count;

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        private bool _isCustom;

        public bool IsCustom
        {
            get { return _isCustom; }
            set { _isCustom = value; }
        }

        public Standard() {}

        /// <summary>
        /// Chains to the four-argument constructor with a count of 1, while the parameterless one
        /// leaves Count at 0; no constructor sets IsCustom, so it starts false.
        /// </summary>
        public Standard( string text, string itemDefinition, ImportField attribute) : this(text, itemDefinition, attribute, 1) {}

        public Standard(string text, string itemDefinition, ImportField attribute, int count)
        {
            Text = text;

            ItemDefinition = itemDefinition;

            Attribute = attribute;

            Count = count;
        }

        public override string ToString()
        {
            return Text;
        }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies the five fields without cloning the objects they refer to;
        /// reassigning a property on the copy leaves the original unchanged.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion
    }
}
