/*
 * Wraps a Field for matching. It gives the column a result-table name that avoids name clashes and
 * a bit mask derived from its index, and it exposes the field's matching settings. Stepping
 * through match definitions is forwarded both to the field and to the column's StringSlices, so
 * the two stay on the same definition. The numeric distance comes from the column itself or from
 * its table, depending on the field's own-fuzzy-level setting.
 */
using System;
using System.Collections.Generic;
using cymetix.Data;
using cymetix.FuzzyDistances;

namespace cymetix.FuzzyDups
{
    public class MatchObjectColumn
    {
        private MatchObjectTable table;
        private Field field;
        public float RowColumnScore;
        private string columnName;
        private int columIndex;
        private int bitMask;
        public int MaxWidth;
        private StringSlices slices;
        private NumericDistance numericDistance;
        private bool excludeIfNotExact = true;
        /// <summary>
        /// The name defaults to the field name. A case-insensitive clash with a ReservedColumns
        /// name, or with a column already in the table, appends a suffix, and the table check wins
        /// when both apply. The suffix is "_2", or "2" when the field name already ends in "_2".
        /// For example, "Group" clashing with reserved "Group" becomes "Group_2", and "Name_2"
        /// clashing with a table column "Name_2" becomes "Name_22".
        /// </summary>
        public MatchObjectColumn(MatchObjectTable table, Field field)
        {
            this.table = table;
            this.field = field;
            string cn = this.field.Name;
            string suffixName = "_2";

            if (field.Name.EndsWith(suffixName))
            {
                suffixName = "2";
            }

            foreach (string name in Enum.GetNames(typeof(ReservedColumns)))
            {
                if (field.Name.ToLower() == name.ToLower())
                {
                    cn = name + suffixName;
                }
            }

            for (int index = 0; index < table.Columns.Count; index++)
            {
                string compareString = table.Columns[index].ColumnName;
                if (this.field.Name.ToLower() == compareString.ToLower())
                {
                    cn = compareString + suffixName;
                }
            }

            this.columnName = cn;
        }

        public string ColumnName => columnName;

        public int ColumIndex
        {
            get { return columIndex; }
            // Every cross-column column shares bit 30 (0x40000000); any other column gets the bit
            // of its index, so index 3 gives mask 8.
            set 
            { 
                columIndex = value;
                if (CrossColumnMatch == true)
                {
                    bitMask = 0x40000000;
                }
                else
                {
                    bitMask = 1 << columIndex;
                }
            }
        }

        public int BitMask => bitMask;

        public bool ExactMatch => field.Fuzzy == false;
        /// <summary>
        /// Can be true only for exact columns: the setter stores false for fuzzy ones, and the
        /// getter also requires ExactMatch.
        /// </summary>
        public bool ExcludeIfNotExact
        {
            get { return excludeIfNotExact && ExactMatch; }
            set
            {
                if (ExactMatch)
                {
                    excludeIfNotExact = value;
                }
                else
                {
                    excludeIfNotExact = false;
                }
            }
        }

        public bool CrossColumnMatch => field.CrossColumnMatch;

        public Field.AlgoTypes Algo => field.AlgoType;

        public float FuzzyLevel => field.FuzzyLevel;

        public bool UseOwnFuzzyLevel => field.UseOwnFuzzyLevel;

        public bool Acronym => field.Acronym;

        public StringSlices Slices
        {
            get {return slices; }
            set { slices = value; }
        }
        public NumericDistance NumericDistance
        {
            get
            {
                NumericDistance nd;
                if(this.UseOwnFuzzyLevel == true) 
                {
                    nd = this.numericDistance;
                }
                else 
                {
                    nd = this.table.NumericDistance;
                }

                return nd;
            }
            set
            {
                numericDistance = value;
            }
        }
        public int MatchDefinitionsCount => field.MatchDefinitionsCount;

        public int ActiveMatchDefinitionIndex => field.ActiveMatchDefinitionIndex;

        public bool SelectedInActiveDefinition =>
                                                 field.SelectedInActiveDefinition;

        public void FirstMatchDefinition()
        {
            field.FirstMatchDefinition();
            Slices.FirstMatchDefinition();
        }

        /// <summary>
        /// The return value is what the slices report; the field is advanced even when no further
        /// definition exists.
        /// </summary>
        public bool NextMatchDefinition()
        {
            bool hasNext = Slices.NextMatchDefinition();
            field.NextMatchDefinition();
            return hasNext;
        }

        public void SetActiveDefinition(int index)
        {
            field.SetActiveDefinition(index);
            Slices.SetActiveDefinition(index);
        }

        public List<int> GetSelectedMatchDefinitionIndexes()
        {
            return field.GetSelectedMatchDefinitionIndexes();
        }
    }
}
