/*
 * Counts how many first-name values are empty, present, single-character initials, nicknames, or
 * at odds with the name prefix. Each call runs the base pass over the sub-fields, then reads the
 * prefix and gender sub-fields of the enclosing formatted field for the current row.
 */
using System;
using System.Windows.Forms;

namespace cymetix.Data.Format
{
    class FirstNameAnalyzer : ColumnAnalyzer
    {
        public readonly AnalyzedValue Empty;
        public readonly AnalyzedValue Extracted;
        public readonly AnalyzedValue Nickname;
        public readonly AnalyzedValue Initial;
        public readonly AnalyzedValue ContradictsPrefix;

        private readonly FirstNameField firstNameField;

        public FirstNameAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer) : 
            base(field, analyzer, parentColumnAnalyzer) {

            firstNameField = field as FirstNameField;

            Empty = new AnalyzedValue(this, "Empty");
            AnalyzedValues.Add(Empty);

            Extracted = new AnalyzedValue(this, "Extracted");
            AnalyzedValues.Add(Extracted);

            Nickname = new AnalyzedValue(this, "Nickname");
            AnalyzedValues.Add(Nickname);

            Initial = new AnalyzedValue(this, "Initial");
            AnalyzedValues.Add(Initial);

            ContradictsPrefix = new AnalyzedValue(this, "Contradicts Prefix");
            AnalyzedValues.Add(ContradictsPrefix);
        }

        public override void AnalyzeValue(object value)
        {
            base.AnalyzeValue(value);

            string stringValue = (value == null) ? "" : value.ToString();

            // Emptiness is tested before trimming, so a whitespace-only value counts as Extracted.
            // A single non-empty value can add to Initial, ContradictsPrefix and Nickname in the
            // same call.
            if (string.IsNullOrEmpty(stringValue)) {
                Empty.Count++;
                return;
            }

            Extracted.Count++;

            stringValue = stringValue.Trim();
            // Length is measured after Trim, so " J " counts as an initial.
            if (stringValue.Length == 1) {
                Initial.Count++;
            }

            string prefix = "";
            object prefixObj = getExtractedValue(FullNameField.PrefixName);
            if (prefixObj != null) {
                prefix = prefixObj.ToString().ToLower();
            }

            string gender = "";
            object genderObj = getExtractedValue(FirstNameField.GenderName);
            if (genderObj != null) {
                gender = genderObj.ToString().ToUpper();
            }

            // The prefix is lower-cased and the gender upper-cased first, so "MR." matches "mr.";
            // prefixes outside these five spellings never count as contradicting.
            if (prefix == "mr" || prefix == "mr.") {
                if (gender == Gender.Female) {
                    ContradictsPrefix.Count++;
                }
            }
            else if (prefix == "mrs" || prefix == "mrs." || prefix == "madam") {
                if (gender == Gender.Male) {
                    ContradictsPrefix.Count++;
                }
            }

            // A nickname is counted when the lookup returns a non-empty name that differs,
            // ignoring case, from the trimmed input; an empty or identical result counts nothing.
            string commonName = CommonNames.Get(stringValue);
            if (!string.IsNullOrEmpty(commonName) && commonName.ToLower() != stringValue.ToLower()) {
                Nickname.Count++;
            }
        }
    }
}
