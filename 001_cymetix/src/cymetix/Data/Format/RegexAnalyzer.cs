/*
 * Profiles a field split by a regular expression: how many original values are empty or not,
 * whether all, some or none of the captured sub-fields hold text, and, for each sub-field, how
 * many rows it holds text in. The first six counters are fixed; one more is appended for each
 * sub-field from index 1 onward, and AnalyzeValue finds those by position.
 */
using System;

using NPOI.SS.Formula.Functions;

using NPOI.SS.Util;

namespace cymetix.Data.Format
{
    class RegexAnalyzer : ColumnAnalyzer
    {
        private readonly RegExField regExField;

        public readonly AnalyzedValue OriginalValueTotal;
        public readonly AnalyzedValue OriginalValueNonEmpty;
        public readonly AnalyzedValue OriginalValueEmpty;

        public readonly AnalyzedValue AllSubFieldsNotEmpty;
        public readonly AnalyzedValue AtLeastOneNotEmpty;
        public readonly AnalyzedValue AllSubFieldsEmpty;

        /// <summary>
        /// Number of fixed counters (six), which is also the position where the per-sub-field
        /// counters begin.
        /// </summary>
        private readonly int reservedValuesCount;
        public RegexAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer) : 
            base(field, analyzer, parentColumnAnalyzer)
        {

            regExField = field as RegExField;

            OriginalValueTotal = new AnalyzedValue(this, "Total Count");
            AnalyzedValues.Add(OriginalValueTotal);

            OriginalValueNonEmpty = new AnalyzedValue(this, "Non Empty Count");
            AnalyzedValues.Add(OriginalValueNonEmpty);

            OriginalValueEmpty = new AnalyzedValue(this, "Empty Count");
            AnalyzedValues.Add(OriginalValueEmpty);


            AllSubFieldsNotEmpty = new AnalyzedValue(this, "All Subfields Have Values");
            AnalyzedValues.Add(AllSubFieldsNotEmpty);

            AtLeastOneNotEmpty = new AnalyzedValue(this, "At Least One Subfield Has Values");
            AnalyzedValues.Add(AtLeastOneNotEmpty);

            AllSubFieldsEmpty = new AnalyzedValue(this, "All Subfields Empty");
            AnalyzedValues.Add(AllSubFieldsEmpty);

            reservedValuesCount = AnalyzedValues.Count;

            // Starts at 1, so sub-field 0 gets no counter, and AnalyzeValue skips it too.
            for (int subFieldIndex = 1; subFieldIndex < regExField.Count; subFieldIndex++)
            {
                CommonField subField = regExField[subFieldIndex];
                AnalyzedValue av = new AnalyzedValue(this, subField.Name);
                AnalyzedValues.Add(av);
            }
        }

        public override void AnalyzeValue(object value)
        {
            base.AnalyzeValue(value);
            string stringValue = (value == null) ? "" : value.ToString();

            OriginalValueTotal.Count++;

            if (stringValue == null)
            {
                OriginalValueEmpty.Count++;
            }
            else
            {
                // Trimming makes whitespace-only values count as empty.
                stringValue = stringValue.Trim();
                if (stringValue == "")
                {
                    OriginalValueEmpty.Count++;
                }
                else
                {
                    OriginalValueNonEmpty.Count++;
                }
            }

            bool allSubFieldAtLeastOneCharacter = true;
            bool atLeastOneSubFieldAtLeastOneCharacter = false;
            bool noSubFieldWithAtLeastOneCharacter = true;

            for (int subFieldIndex = 1; subFieldIndex < regExField.Count; subFieldIndex++)
            {
                // Sub-field 1 maps to 1 + 6 - 1 = 6, the first appended counter, and sub-field i
                // maps to i + 5; this depends on the constructor's add order.
                int lastSubAnalyzedValueindex = subFieldIndex + reservedValuesCount - 1;
                AnalyzedValue regExSubValue = this[lastSubAnalyzedValueindex];

                CommonField subField = regExField[subFieldIndex];
                // Reads this sub-field's cell for the current row. A null or whitespace-only value
                // clears the all-not-empty flag and leaves the other two flags unchanged.
                object subValue = getExtractedValue(subField.Name);
                if (subValue != null)
                {
                    if (subValue.ToString().Trim() != "")
                    {
                        regExSubValue.Count++;

                        atLeastOneSubFieldAtLeastOneCharacter = true;
                        noSubFieldWithAtLeastOneCharacter = false;
                    }
                    else
                    {
                        allSubFieldAtLeastOneCharacter = false;
                    }
                }
                else
                {
                    allSubFieldAtLeastOneCharacter = false;
                }
            }

            // The three flags are independent. With no sub-fields past index 0, all-not-empty and
            // all-empty both stay true, so both counters rise. Otherwise at most one of those two
            // rises, and at-least-one rises whenever all-not-empty does.
            if (atLeastOneSubFieldAtLeastOneCharacter)
            {
                AtLeastOneNotEmpty.Count++;
            }

            if (allSubFieldAtLeastOneCharacter)
            {
                AllSubFieldsNotEmpty.Count++;
            }

            if (noSubFieldWithAtLeastOneCharacter)
            {
                AllSubFieldsEmpty.Count++;
            }
        }
    }
}
