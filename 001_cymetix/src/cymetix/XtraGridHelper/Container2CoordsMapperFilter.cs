/*
 * Presents a filtered, renumbered view of another IContainer2CoordsMapper. A dictionary maps each
 * filtered index 0..n-1 to an original row index, filled either from a given list or by running
 * the OnFilterRecord predicate over every original row. Reads and writes go through this map to
 * the wrapped mapper, while columns pass straight through. Until ApplyFilter runs, the view has no
 * records.
 */
using System.Collections.Generic;
using System;
using System.Data;

namespace cymetix.XtraGridHelper
{
    public class Container2CoordsMapperFilter : IContainer2CoordsMapper
    {
        #region Class Variables
        readonly IContainer2CoordsMapper mapper;

        /// <summary>
        /// Key is the position in the filtered view and value is the original row index; it is
        /// rebuilt in full by each ApplyFilter call.
        /// </summary>
        Dictionary<int,int> filteredRecordsDictionary=new Dictionary<int, int>();
        #endregion

        #region Events
        public delegate bool OnFilterRecordDelegate(int originalRowIndex);
        public OnFilterRecordDelegate OnFilterRecord;
        #endregion

        #region Behaviour
        public Container2CoordsMapperFilter(IContainer2CoordsMapper mapper)
        {
            this.mapper=mapper;
        }
        #endregion

        /// <summary>
        /// Keeps the given indexes in order, including any repeats, without checking them against
        /// the wrapped mapper.
        /// </summary>
        public void ApplyFilter(List<int> inputRowIndexes)
        {
            filteredRecordsDictionary.Clear();
            for(int i=0;i<inputRowIndexes.Count;i++)
            {
                filteredRecordsDictionary.Add(i,inputRowIndexes[i]);
            }
        }
        /// <summary>
        /// Throws FilterNotAssignedException when no predicate is set. For example, if the
        /// predicate accepts only rows 1 and 4 of 5, the map becomes {0→1, 1→4} and RecordCount is
        /// 2.
        /// </summary>
        public void ApplyFilter()
        {
            filteredRecordsDictionary.Clear();
            if(OnFilterRecord!=null)
            {
                int filteredIndex=0;

                for(int i=0;i<mapper.RecordCount;i++)
                {
                    if(OnFilterRecord(i))
                    {
                        filteredRecordsDictionary.Add(filteredIndex,i);
                        filteredIndex++;
                    }
                }
            }
            else throw new FilterNotAssignedException();
        }


        #region Implementaion of IContainer2CoordsMapper

        public object GetData(int rowIndex, int colIndex)
        {
            int originalRowIndex;
            // Any index outside the current filter throws ArgumentOutOfRangeException rather than
            // reaching the wrapped mapper.
            if(filteredRecordsDictionary.TryGetValue(rowIndex,out originalRowIndex))
            {
                return mapper.GetData(originalRowIndex, colIndex);
            }
            else throw new ArgumentOutOfRangeException();
        }

        public void SetData(object obj, int rowIndex, int colIndex)
        {
            int originalRowIndex;
            if(filteredRecordsDictionary.TryGetValue(rowIndex,out originalRowIndex))
            {
                mapper.SetData(obj, originalRowIndex, colIndex);
            }
            else throw new ArgumentOutOfRangeException();
        }

        public int RecordCount
        {
            get
            {
                return this.filteredRecordsDictionary.Count;
            }
        }

        public int ColumnCount
        {
            get
            {
                return mapper.ColumnCount;
            }
        }

        public string GetColumnName(int colIndex)
        {
            return mapper.GetColumnName(colIndex);
        }

        #endregion
    }

    public class FilterNotAssignedException:Exception
    {
        public FilterNotAssignedException():base("Filter not assigned")
        {
        }
    }
}
