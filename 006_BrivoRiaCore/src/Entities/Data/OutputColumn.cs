/*
 * Describes an output column with an id, a name and a format. A column built from a base column
 * also carries that column's name and an order. BaseColumnName and Order have no setters, so the
 * parameterless constructor leaves them null and zero for good.
 */
using System;

namespace BrivoRia.Core.Entities.Data
{
    /// <summary>
    /// Guid members read Guid.Empty until they are set. Columns built from a base column order by
    /// Order through Comparer, which the attribute columns override.
    /// </summary>
    public class OutputColumn
    {
        #region Fields (3)

        private Guid id;
        private string name;
        private Guid formatId;
        private string baseColumnName;
        private int order;

        #endregion Fields

        #region Constructors (2)

        public OutputColumn() { }

        public OutputColumn(string baseColumnName, string name, int order)
        {
            this.baseColumnName = baseColumnName;
            this.name = name;
            this.order = order;
        }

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
            // Name is settable, which the attribute column types use to replace the name passed to
            // this constructor.
            set { this.name = value; }
        }

        public Guid FormatId
        {
            get { return this.formatId; }
            set { this.formatId = value; }
        }

        public string BaseColumnName
        {
            get { return this.baseColumnName; }
        }

        public int Order
        {
            get { return this.order; }
        }

        #endregion Properties

        protected virtual int Comparer(OutputColumn other)
        {
            // Sorts by Order ascending, so order 2 against 5 gives a negative result. Because
            // other.order is read directly, a null other throws.
            return this.order.CompareTo(other.order);
        }
    }
}
