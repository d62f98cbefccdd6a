/*
 * Profiles the rows of a data source's formatter by running a tree of column analyzers over every
 * cell and adding to named counters. The constructor builds one analyzer per top-level output
 * field through CreateColumnAnalyzer. Each ColumnAnalyzer constructor registers itself in
 * OutputColumnAnalyzersList and recursively builds analyzers for the sub-fields of a formatted
 * field. Analyze resets every counter and walks the rows in order, setting RowIndex and passing
 * each top-level analyzer its cell as a string. The base AnalyzeValue then pushes the row's
 * extracted sub-field values down to the child analyzers. After the last row the top-level
 * analyzers are summarized and 100 percent is reported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace cymetix.Data.Format
{
    public class Analyzer {
        /// <summary>
        /// Progress callback that receives the data source's Name and a whole percentage. During
        /// Analyze it is raised only when the percentage rises, so it sees values from 1 to 99 and
        /// then a final 100.
        /// </summary>
        public delegate void OnAnalyzerProgressDelegate(string description, int progressPercent);
        /// <summary>
        /// Row currently being analyzed; getExtractedValue reads sub-field cells at this row, so it
        /// must match the row whose values are being passed in.
        /// </summary>
        private int rowIndex;

        public enum FieldNames
        {
            Name
        }

        public readonly DataFormatter InputData;

        /// <summary>
        /// Top-level analyzers only; Analyze drives these directly and they in turn drive their
        /// children.
        /// </summary>
        private readonly List<ColumnAnalyzer> ColumnAnalyzersList = new List<ColumnAnalyzer>();
        /// <summary>
        /// Every analyzer in the tree, including sub-field analyzers, filled by the ColumnAnalyzer
        /// constructor in creation order, so a parent always precedes its children.
        /// </summary>
        public readonly List<ColumnAnalyzer> OutputColumnAnalyzersList = new List<ColumnAnalyzer>();
        public OnAnalyzerProgressDelegate OnAnalyzerProgress;
        private readonly FieldFormatMappersList fieldFormatMappersList;
        private DMDataSource dataSource;

        // ****************************************************
        // Class Level Stuff 

        public Analyzer(DMDataSource dataSource)
        {
            this.dataSource = dataSource;
            InputData = dataSource.DataFormatter;
            fieldFormatMappersList = dataSource.DataFormatter.FieldFormatMappersList;

            initialize();
        }

        public int RowIndex
        {
            get { return rowIndex; }
            private set { rowIndex = value; }
        }

        // ****************************************************
        // Setup
        private void initialize()
        {
            var topFields = InputData.GetOutputTopFields();
            for (int fieldIndex = 0; fieldIndex < topFields.RecordCount; fieldIndex++) {
                var field = topFields[fieldIndex];
                // Sub-fields are skipped at the top level because their parent FormattedField's
                // analyzer creates analyzers for them; adding them here as well would analyze them
                // twice.
                if (field is SubFormattedField) {
                    continue;
                }

                var columnAnalyzer = CreateColumnAnalyzer(field, this, null);
                // Null is possible only for address sub-fields, which the check above already
                // skips, but it keeps nulls out of the list.
                if (columnAnalyzer != null)
                {
                    ColumnAnalyzersList.Add(columnAnalyzer);
                }
            }

        }

        /// <summary>
        /// Checks run in order and the first match wins, so a RegExField whose PredefinedType is
        /// Gender still gets a RegexAnalyzer. Any field that matches no case falls back to
        /// OrdinaryFieldAnalyzer.
        /// </summary>
        public static ColumnAnalyzer CreateColumnAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer)
        {
            ColumnAnalyzer columnAnalyzer = null;

            // did the parent look at this field
            if (field is SubFormattedField && (field as SubFormattedField).ParentField is AddressField) {
                return null;
            }

            if (field is RegExField) {
                columnAnalyzer = new RegexAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else if (field.PredefinedType == FieldFormatMapper.SpecTypes.Gender)
            {
                columnAnalyzer = new GenderAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else if (field is ZipCodeField)
            {
                columnAnalyzer = new ZipAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else if (field is AddressField) {
                columnAnalyzer = new AddressAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else if (field.PredefinedType == FieldFormatMapper.SpecTypes.Prefix)
            {
                columnAnalyzer = new PrefixAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else if (field.PredefinedType == FieldFormatMapper.SpecTypes.Suffix)
            {
                columnAnalyzer = new SuffixAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else if (field.PredefinedType == FieldFormatMapper.SpecTypes.FirstName)
            {
                columnAnalyzer = new FirstNameAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            else {
                columnAnalyzer = new OrdinaryFieldAnalyzer(field, analyzer, parentColumnAnalyzer);
            }
            return columnAnalyzer;
        }

        private void resetCounters()
        {
            for (int i = 0; i < ColumnAnalyzersList.Count; i++)
            {
                ColumnAnalyzersList[i].ResetCounters();
            }
        }


        // ***************************************************************
        // Analyze
        public void Analyze()
        {
            resetCounters();

            int lastProgressPercent = 0;
            // The loop variable shadows the field, so RowIndex is set through the property before
            // any analyzer runs; sub-analyzers that call getExtractedValue then read this same
            // row.
            for (int rowIndex = 0; rowIndex < InputData.RecordCount; rowIndex++)
            {
                RowIndex = rowIndex;

                for (int columnAnalyzerIndex = 0; columnAnalyzerIndex < ColumnAnalyzersList.Count; columnAnalyzerIndex++)
                {
                    ColumnAnalyzer columnAnalyzer = ColumnAnalyzersList[columnAnalyzerIndex];

                    // Null and DBNull become "", so top-level analyzers never receive null; child
                    // analyzers, by contrast, receive the raw GetData object.
                    object value = InputData.GetData(rowIndex, columnAnalyzer.InputColumnIndex);
                    string stringValue = "";
                    if (value != null && value != DBNull.Value)
                    {
                        stringValue = value.ToString();
                    }

                    columnAnalyzer.AnalyzeValue(stringValue);
                }

                // Integer percentage of rows finished before this one, e.g. row 3 of 250 gives 300
                // / 250 = 1. Because rowIndex stays below RecordCount this never reaches 100, and
                // with zero rows the loop never runs, so there is no division by zero.
                int progressPercent = (rowIndex * 100) / InputData.RecordCount;
                if (progressPercent > lastProgressPercent)
                {
                    lastProgressPercent = progressPercent;
                    if (OnAnalyzerProgress != null)
                    {
                        OnAnalyzerProgress(dataSource.Name, lastProgressPercent);
                    }
                }
            }

            // Only top-level analyzers are summarized here; the base Summarize does nothing.
            for (int columnAnalyzerIndex = 0; columnAnalyzerIndex < ColumnAnalyzersList.Count; columnAnalyzerIndex++)
            {
                ColumnAnalyzersList[columnAnalyzerIndex].Summarize();
            }

            if (OnAnalyzerProgress != null)
            {
                OnAnalyzerProgress(dataSource.Name, 100);
            } 
        }
    }

    /// <summary>
    /// Base for every analyzer node. It holds the field, its input column, named counters that
    /// subclasses add in their constructors, and child analyzers for the sub-fields of a formatted
    /// field.
    /// </summary>
    public abstract class ColumnAnalyzer
    {
        public readonly ColumnAnalyzer ParentColumnAnalyzer;  // NULL if not a SUB FormattedField
        public readonly Analyzer Analyzer;
        public readonly Field Field;
        public readonly int InputColumnIndex;

        /// <summary>
        /// Positional access into AnalyzedValues, so each position depends on the order in which
        /// the constructors add counters.
        /// </summary>
        public AnalyzedValue this[int index]
        {
            get { return AnalyzedValues[index]; }
        }

        /// <summary>
        /// Current row's raw value for each child analyzer, keyed by sub-field name after
        /// trailing-underscore handling; children read it through getParentsSubValue.
        /// </summary>
        public readonly Dictionary<string, object> SubValues = new Dictionary<string, object>();

        public readonly List<AnalyzedValue> AnalyzedValues = new List<AnalyzedValue>();
        public readonly List<ColumnAnalyzer> SubAnalyzedColumns = new List<ColumnAnalyzer>();

        // ***************************************************
        // Class Level Stuff
        public ColumnAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer)
        {
            Analyzer = analyzer;
            ParentColumnAnalyzer = parentColumnAnalyzer;
            // Runs before the derived constructor adds its counters and before any children are
            // built, which is what puts a parent ahead of its children in
            // OutputColumnAnalyzersList.
            Analyzer.OutputColumnAnalyzersList.Add(this);
            Field = field;
            // Looked up by name in the output field list; Analyze uses it only for top-level
            // analyzers.
            InputColumnIndex = Analyzer.InputData.OutputFieldsList.GetIndex(Field.Name);

            if (field is FormattedField)
            {
                FormattedField formattedField = field as FormattedField;

                for (int i = 0; i < formattedField.Count; i++)
                {
                    ColumnAnalyzer subColumnAnalyzer = Data.Format.Analyzer.CreateColumnAnalyzer(formattedField[i], Analyzer, this);
                    // Null children (address sub-fields) get no SubValues entry. Dictionary.Add
                    // throws if two sub-field names reduce to the same key.
                    if (subColumnAnalyzer != null)
                    {
                        SubAnalyzedColumns.Add(subColumnAnalyzer);
                        string subFieldName = removeSeparatorFromEndOfFieldName(formattedField[i].Name);
                        SubValues.Add(subFieldName, "");
                    }
                }
            }
        }

        public string Name
        {
            get
            {
                string name;
                if (Field is SubFormattedField)
                {
                    var subFormattedField = Field as SubFormattedField;
                    // For example, a sub-field "First" under a parent whose SourceFieldName is
                    // "Contact" is named "Contact.First".
                    name = subFormattedField.ParentField.SourceFieldName + "." + subFormattedField.Name;
                }
                else
                {
                    name = Field.Name;
                }
                return name;
            }
        }

        public int Count
        {
            get { return AnalyzedValues.Count; }
        }

        protected object getParentsSubValue(string fieldName)
        {
            fieldName = removeSeparatorFromEndOfFieldName(fieldName);

            object theValue = null;
            // Returns null when there is no parent; a key missing from the parent's SubValues
            // makes the dictionary indexer throw KeyNotFoundException.
            if (ParentColumnAnalyzer != null)
            {
                theValue = ParentColumnAnalyzer.SubValues[fieldName];
            }
            return theValue;
        }

        protected bool getParentsBooleanSubValue(string fieldName)
        {
            bool boolValue = false;
            object value = getParentsSubValue(fieldName);
            // Returns false when there is no parent or the value is null; otherwise the value must
            // be a boxed bool, or the cast throws InvalidCastException.
            if (value != null)
            {
                boolValue = (bool) value;
            }
            return boolValue;
        }

        /// <summary>
        /// Finds the formatted field (the parent for a sub-field, itself for a formatted field) and
        /// reads the named sub-field's cell at Analyzer.RowIndex through its Ordinal. Returns null
        /// when there is no formatted field or no such sub-field, and it is only meaningful during
        /// Analyze.
        /// </summary>
        protected object getExtractedValue(string fieldName)
        {
            object value = null;
            FormattedField formattedField = null;
            CommonField subField = null;

            if (Field is SubFormattedField)
            {
                formattedField = (Field as SubFormattedField).ParentField;
            }
            else if (Field is FormattedField)
            {
                formattedField = Field as FormattedField;
            }

            if (formattedField != null)
            {
                subField = formattedField[fieldName];
            }
            
            if (subField != null)
            {
                value = Analyzer.InputData.GetData(Analyzer.RowIndex, subField.Ordinal);
            }
            return value;
        }

        private string removeSeparatorFromEndOfFieldName(string fieldName)
        {
            string retVal = fieldName;
            // When the name ends with "_", every underscore is removed, not only the last:
            // "Last_Name_" becomes "LastName". Names without a trailing underscore are returned
            // unchanged.
            if (fieldName.EndsWith("_"))
            {
                retVal = retVal.Replace("_", "");
            }
            return retVal;
        }

        /// <summary>
        /// Works in two passes: first it stores every child's value for the row, then it runs the
        /// children, so each child sees all siblings' values for this row and not only those of
        /// earlier siblings. Overrides call this first, and the value argument itself is not used
        /// here.
        /// </summary>
        public virtual void AnalyzeValue(object value)
        {
            for (int i = 0; i < SubAnalyzedColumns.Count; i++)
            {
                string fieldName = SubAnalyzedColumns[i].Field.Name;
                object subValue = getExtractedValue(fieldName);

                fieldName = removeSeparatorFromEndOfFieldName(fieldName);
                SubValues[fieldName] = subValue;
            }

            for (int i = 0; i < SubAnalyzedColumns.Count; i++)
            {
                var analyzer = SubAnalyzedColumns[i];
                string fieldName = removeSeparatorFromEndOfFieldName(analyzer.Field.Name);
                object subValue = SubValues[fieldName];
                analyzer.AnalyzeValue(subValue);
            }
        }

        public virtual void Summarize()
        {
        }

        /// <summary>
        /// Zeroes the counters but keeps the AnalyzedValue objects, and recurses into children
        /// because Analyzer resets only the top-level analyzers.
        /// </summary>
        public void ResetCounters()
        {
            for (int valueIndex = 0; valueIndex < AnalyzedValues.Count; valueIndex++)
            {
                AnalyzedValues[valueIndex].Count = 0;
            }
            for (int i = 0; i < SubAnalyzedColumns.Count; i++)
            {
                SubAnalyzedColumns[i].ResetCounters();
            }
        }
    }
}
