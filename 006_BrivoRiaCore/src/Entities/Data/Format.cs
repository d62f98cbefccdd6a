/*
 * Plain record of a named format within a project, with a description and an IsDefault flag.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Represents Format entity
    /// </summary>
    public class Format
    {
        #region Fields (5)

        private Guid id;
        /// <summary>
        /// Reads Guid.Empty until set, as does Id.
        /// </summary>
        private Guid projectId;
        private string name;
        private string description;
        /// <summary>
        /// Nothing here keeps IsDefault to one format per project; any number of instances can hold
        /// true at once.
        /// </summary>
        private bool isDefault;

        #endregion Fields

        #region Constructors (1)

        public Format() { }

        #endregion Constructors

        #region Properties (5)

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public Guid ProjectId
        {
            get { return this.projectId; }
            set { this.projectId = value; }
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

        public bool IsDefault
        {
            get { return this.isDefault; }
            set { this.isDefault = value; }
        }

        #endregion Properties
    }
}
