/*
 * Field whose sub-fields are the named groups of a list of regex steps. Setting RegexStepList
 * first compiles every pattern. If any pattern fails, the exception message goes to
 * ParsingErrorMessage and no sub-fields are built. Otherwise a run with empty input yields the
 * group names, and one sub-field is created per name. FormatValue runs all the steps over cell
 * text, assigns the i-th result to the i-th sub-field (blank where the results run out) and
 * returns null.
 */
using System;
using System.Collections.Generic;
using cymetix.Data.Format.RegEx;
using System.Text.RegularExpressions;

namespace cymetix.Data.Format
{
    public class RegExField : FormattedField
    {
        /// <summary>
        /// Assign shares this list with the source field.
        /// </summary>
        private List<string> values = new List<string>();

        RegexStepList regexStepList;
        private string parsingErrorMessage;

        #region Properties
        public RegexStepList RegexStepList
        {
            get { return this.regexStepList; }
            set
            {
                this.ParsingErrorMessage = "";

                this.regexStepList = value;
                subFormattedFieldList.Clear();

                try
                {
                    for (int i = 0; i < this.regexStepList.Count; i++)
                    {
                        // The Regex is constructed only to validate the pattern and is then
                        // discarded.
                        new Regex(this.regexStepList[i].Regex);
                    }
                }
                catch (Exception ex)
                {
                    this.ParsingErrorMessage = ex.Message;
                    return;
                }

                string[] groupNames;
                bool groupUsedInExpression;
                // Runs the steps on empty input only to obtain the group names.
                this.regexStepList.ProcessAllGroups("", out groupNames, out groupUsedInExpression);

                for (int i = 0; i < groupNames.Length; i++)
                {
                    // Every sub-field gets index 0; they are told apart by Name.
                    SubFormattedField subFormattedField = new SubFormattedField(this.FieldFormatMapper, this, 0);
                    subFormattedField.Name = groupNames[i];
                    subFormattedFieldList.Add(subFormattedField);
                }
            }
        }

        public string ParsingErrorMessage
        {
            get { return this.parsingErrorMessage; }
            set { parsingErrorMessage = value; }
        }
        #endregion Properties



        public RegExField(FieldFormatMapper fieldFormatMapper)
            : base(fieldFormatMapper)
        {
            this.Name = fieldFormatMapper.Name;
            this.RegexStepList = fieldFormatMapper.RegexStepList;
            Type = typeof(string);
        }


        public override object FormatValue(int rowIndex)
        {
            object result = null;
            if (!this.IsGlobal)
            {
                // processing the SourceField value
                object val = base.getFormattedValue(rowIndex, InputFieldIndex);

                // Null or DBNull cells blank every sub-field. Other values are converted with
                // ToString before matching.
                if (val != null && val != DBNull.Value)
                {
                    string[] groupNames;
                    bool groupUsedInExpression;

                    List<string> regexStepResults = this.RegexStepList.ProcessAllGroups(val.ToString(), out groupNames,
                        out groupUsedInExpression);

                    for (int i = 0; i < subFormattedFieldList.Count; i++)
                    {
                        SubFormattedField subFormattedField = subFormattedFieldList[i];
                        if ((regexStepResults.Count > 0) && (i < regexStepResults.Count))
                            subFormattedField.Value = regexStepResults[i];
                        else 
                            subFormattedField.Value = "";
                    }
                }
                else
                {
                    for (int i = 0; i < subFormattedFieldList.Count; i++)
                    {
                        subFormattedFieldList[i].Value = "";
                    }
                }
            } //if (!this.IsGlobal)
            else
            {
				this.MarkSubFieldsNonFormatted();
				// Columns are scanned in order. Eligible sub-fields that are not yet formatted
				// take their values from the first string cell in which a group is used.
				for (int colIndex = 0; colIndex < InputData.ColumnCount; colIndex++)
				{
					object val = base.getFormattedValue(rowIndex, colIndex);
					if ((val is string) && (val != null && val != DBNull.Value))
					{
						string[] groupNames;
						bool groupUsedInExpression;
						List<string> regexStepResults = this.RegexStepList.ProcessAllGroups((string)val, out groupNames, out groupUsedInExpression);

						// Cells that use no group are skipped. The loop ends after the first cell
						// that does use one, even if some sub-fields were not eligible for that
						// column.
						if (groupUsedInExpression)
						{
							for (int i = 0; i < subFormattedFieldList.Count; i++)
							{
								SubFormattedField subFormattedField = subFormattedFieldList[i];
								if (subFormattedField.FieldFormatMapper.DirectParentList.ToFormatItem(colIndex) && !subFormattedField.Formatted)
									subFormattedField.Value = (i < regexStepResults.Count) ? regexStepResults[i] : "";
							}
								break;
						}
					} //if ((val is string) && (val != null && val != DBNull.Value))
				} //for (int colIndex = 0; colIndex < InputData.ColumnCount; colIndex++)
			} //if (!this.IsGlobal) else

            return result;
        }

        /// <summary>
        /// Assigns the source's references to the values list and the step list. The RegexStepList
        /// setter is bypassed, so sub-fields are not rebuilt here.
        /// </summary>
        public override void Assign(FormattedField source)
        {
            base.Assign(source);
            this.values = (source as RegExField).values;
            regexStepList = (source as RegExField).regexStepList;
            parsingErrorMessage = (source as RegExField).parsingErrorMessage;
        }
    }
}
