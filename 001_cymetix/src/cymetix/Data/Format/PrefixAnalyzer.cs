/*
 * Classifies name prefixes as unknown, supplied, generated or changed, using the generated and
 * changed flags that the parent analyzer stored in its SubValues for the current row.
 */
using System;

namespace cymetix.Data.Format
{
    class PrefixAnalyzer : ColumnAnalyzer
    {
        public readonly AnalyzedValue Unknown;
        public readonly AnalyzedValue Supplied;
        public readonly AnalyzedValue Generated;
        public readonly AnalyzedValue Changed;

        public PrefixAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer) :
            base(field, analyzer, parentColumnAnalyzer)
        {
            Unknown = new AnalyzedValue(this, "Unknown");
            AnalyzedValues.Add(Unknown);

            Supplied = new AnalyzedValue(this, "Supplied");
            AnalyzedValues.Add(Supplied);

            Generated = new AnalyzedValue(this, "Generated");
            AnalyzedValues.Add(Generated);

            Changed = new AnalyzedValue(this, "Changed");
            AnalyzedValues.Add(Changed);

        }

        public override void AnalyzeValue(object value)
        {
            base.AnalyzeValue(value);

            string stringValue = (value == null) ? "" : value.ToString();

            // Empty values count only as Unknown and skip the flag lookups.
            if (String.IsNullOrEmpty(stringValue))
            {
                Unknown.Count++;
                return;
            }

            // Both flags default to false when there is no parent; a flag that is present must be
            // a bool. Generated and Changed can both count for the same value.
            bool generated = getParentsBooleanSubValue(FullNameField.GeneratedPrefixFieldName);
            bool changed = getParentsBooleanSubValue(FullNameField.ChangedPrefixFieldName);

            if (generated)
            {
                Generated.Count++;
            }

            if (changed)
            {
                Changed.Count++;
            }

            if (String.IsNullOrEmpty(stringValue))
            {
                Unknown.Count++;
                return;
            }

            // Supplied counts non-empty prefixes not flagged as generated, so a prefix that was
            // changed but not generated counts as both Changed and Supplied.
            if (!generated)
            {
                Supplied.Count++;
            }
        }

    }
}
