/*
 * Exposes an IContainer2CoordsMapper to data binding as a fixed-size list of Row items, each
 * holding only its row index. GetItemProperties builds one ColumnDescriptor per mapper column and
 * caches them. Binding reads and writes cells through those descriptors, which pass the Row's
 * index and their own column index to the mapper's GetData and SetData. Rows cannot be added or
 * removed through the list, but cells can be edited, and Count follows the mapper's current
 * RecordCount.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace cymetix.XtraGridHelper
{
    /// <summary>
    /// Lets a grid bind to any IContainer2CoordsMapper: every row is one list item and every mapper
    /// column a property of it, read and written through the mapper.
    /// </summary>
    public class VirtualListDynamic : IList, ITypedList
    {
        private readonly IContainer2CoordsMapper values;
        /// <summary>
        /// Cached descriptors; null until GetItemProperties first runs.
        /// </summary>
        private PropertyDescriptorCollection properties;

        public VirtualListDynamic(IContainer2CoordsMapper values)
        {
            this.values = values;
        }

        public IContainer2CoordsMapper Values
        {
            get { return values; }
        }

        public int RecordCount
        {
            get { return values.RecordCount; }
        }

        public int ColumnCount
        {
            get { return values.ColumnCount; }
        }

        public string GetColumnName(int colIndex)
        {
            return values.GetColumnName(colIndex);
        }

        public object GetRowValue(int rowIndex, int colIndex)
        {
            return values.GetData(rowIndex, colIndex);
        }

        /// <summary>
        /// One row of the list; its properties are the mapper's columns.
        /// </summary>
        public class Row
        {
            public readonly VirtualListDynamic List;
            public readonly int RowIndex;

            public Row(VirtualListDynamic list, int rowIndex)
            {
                List = list;
                RowIndex = rowIndex;
            }
        }

        private class ColumnDescriptor : PropertyDescriptor
        {
            private readonly VirtualListDynamic list;
            private readonly int colIndex;
            private readonly Type type;

            public ColumnDescriptor(VirtualListDynamic list, int colIndex, string name, Type type)
                : base(name, null)
            {
                this.list = list;
                this.colIndex = colIndex;
                this.type = type;
            }

            public override Type ComponentType
            {
                get { return typeof(Row); }
            }

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override Type PropertyType
            {
                get { return type; }
            }

            public override bool CanResetValue(object component)
            {
                return false;
            }

            public override object GetValue(object component)
            {
                // The component is cast to Row, so passing anything else throws
                // InvalidCastException.
                return list.values.GetData(((Row)component).RowIndex, colIndex);
            }

            public override void SetValue(object component, object value)
            {
                list.values.SetData(value, ((Row)component).RowIndex, colIndex);
                // Raising ValueChanged after the write lets bound controls that listen on this
                // descriptor pick up the new cell value.
                OnValueChanged(component, EventArgs.Empty);
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }

        #region ITypedList Members

        /// <summary>
        /// Column types come from the first row's values; empty cells and empty mappers give
        /// object.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // The cache is rebuilt only when the column count differs from the cached one, so
            // names or types that change at the same count keep the old descriptors.
            if (properties == null || properties.Count != values.ColumnCount)
            {
                PropertyDescriptor[] descriptors = new PropertyDescriptor[values.ColumnCount];
                for (int colIndex = 0; colIndex < values.ColumnCount; colIndex++)
                {
                    // Example: a first row holding 5 and DBNull gives an int column and an object
                    // column. The type stays fixed even if later rows hold other types.
                    Type type = typeof(object);
                    if (values.RecordCount > 0)
                    {
                        object value = values.GetData(0, colIndex);
                        if (value != null && value != DBNull.Value)
                        {
                            type = value.GetType();
                        }
                    }
                    descriptors[colIndex] = new ColumnDescriptor(this, colIndex, values.GetColumnName(colIndex), type);
                }
                properties = new PropertyDescriptorCollection(descriptors);
            }
            return properties;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return "";
        }

        #endregion

        #region IList Members

        public object this[int index]
        {
            // A new Row is made on every read, so two reads of one index give different objects.
            // IndexOf therefore matches rows by list and row index rather than by reference.
            get { return new Row(this, index); }
            // Writes through the indexer are ignored; cell values change only through the column
            // descriptors.
            set { }
        }

        public int Count
        {
            get { return values.RecordCount; }
        }

        public bool IsReadOnly
        {
            // Read-only and fixed-size refer to the list's items, not to the cells, which the
            // descriptors report as writable.
            get { return true; }
        }

        public bool IsFixedSize
        {
            get { return true; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public int Add(object value)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(object value)
        {
            return IndexOf(value) >= 0;
        }

        public int IndexOf(object value)
        {
            Row row = value as Row;
            // Returns the Row's own index when it belongs to this list and lies below the current
            // count, so a Row left over after the mapper shrank is not found.
            return row != null && row.List == this && row.RowIndex < Count ? row.RowIndex : -1;
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                // Fills array from position index onward with fresh Row objects, one per record.
                array.SetValue(this[i], index + i);
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Count is read again on every step, so records removed from the mapper during
            // enumeration end it early.
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        #endregion
    }
}
