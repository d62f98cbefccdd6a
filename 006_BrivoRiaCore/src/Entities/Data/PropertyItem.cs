/*
 * Plain record of a property with an id, name, description and an IsSpecial flag. All members are
 * settable and unchecked.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    public class PropertyItem
    {
        #region Fields (4)

        private Guid id;
        private string name;
        private string description;
        /// <summary>
        /// False until set, as the field has no initial value.
        /// </summary>
        private bool isSpecial;

        #endregion Fields

        #region Constructors (1)

        public PropertyItem() { }

        #endregion Constructors

        #region Properties (4)

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public bool IsSpecial
        {
            get { return this.isSpecial; }
            set { this.isSpecial = value; }
        }

        #endregion Properties
    }
}
