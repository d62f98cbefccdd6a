/*
 * Says whether and where an output column takes part in a description, linking to the column by id
 * and by name, with a UseInDescription flag, a position and the column's type.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    public class OutputColumnForDescription
    {
        #region Fields (6)

        private Guid id;
        private Guid outputColumnId;
        private string outputColumnName;
        private bool useInDescription;
        /// <summary>
        /// A short position; nothing here checks that positions are unique or ignores them when
        /// UseInDescription is false.
        /// </summary>
        private Int16 orderInDescription;
        private OutputColumnType outputColumnType;

        #endregion Fields

        #region Constructors (1)

        public OutputColumnForDescription() { }

        #endregion Constructors

        #region Properties (6)

        public Guid Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public Guid OutputColumnId
        {
            get { return this.outputColumnId; }
            set { this.outputColumnId = value; }
        }

        public string OutputColumnName
        {
            get { return this.outputColumnName; }
            // Stored beside OutputColumnId and not kept in step with it.
            set { this.outputColumnName = value; }
        }

        public bool UseInDescription
        {
            get { return this.useInDescription; }
            set { this.useInDescription = value; }
        }

        public Int16 OrderInDescription
        {
            get { return this.orderInDescription; }
            set { this.orderInDescription = value; }
        }

        /// <summary>
        /// Exposed as Type although the backing field is outputColumnType.
        /// </summary>
        public OutputColumnType Type
        {
            get { return this.outputColumnType; }
            set { this.outputColumnType = value; }
        }

        #endregion Properties
    }
}
