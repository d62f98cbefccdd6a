/*
 * Plain record of a definition: its id, parent id, name, owning project id and name, and
 * description. All members are settable with no checks.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    public class DefinitionItem
    {
        #region Fields (6)

        private Guid id;
        /// <summary>
        /// ParentId is not nullable, so a definition whose parent was never set reads Guid.Empty,
        /// which cannot be told apart from an explicit Guid.Empty.
        /// </summary>
        private Guid parentId;
        private string name;
        private Guid projectId;
        /// <summary>
        /// The project name is stored alongside ProjectId and is not kept in step with it.
        /// </summary>
        private string projectName;
        private string description;

        #endregion Fields

        #region Constructors (1)

        public DefinitionItem() { }

        #endregion Constructors

        #region Properties (6)

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public Guid ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Guid ProjectId
        {
            get { return projectId; }
            set { projectId = value; }
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        #endregion Properties
    }
}
