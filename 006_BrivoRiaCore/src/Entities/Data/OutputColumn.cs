using System;

namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Has no ordering or comparison members. Guid members read Guid.Empty until they are set.
    /// </summary>
    public class OutputColumn
    {
        #region Fields (3)

        private Guid id;
        private string name;
        private Guid formatId;

        #endregion Fields

        #region Constructors (1)

        public OutputColumn() { }

        #endregion Constructors

        #region Properties (3)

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

        public Guid FormatId
        {
            get { return this.formatId; }
            set { this.formatId = value; }
        }

        #endregion Properties
    }
}
