/*
 * Sorts a gender column into Male, Female, Either Sex and Unknown by upper-casing each value and
 * comparing it with the Gender constants.
 */
using System;
using System.Windows.Forms;

using NPOI.SS.Formula.Functions;

namespace cymetix.Data.Format
{
    public class GenderAnalyzer : ColumnAnalyzer
    {
        public readonly AnalyzedValue Male;
        public readonly AnalyzedValue Female;
        public readonly AnalyzedValue EitherSex;
        public readonly AnalyzedValue Unknown;

        public GenderAnalyzer(Field field, Analyzer analyzer, ColumnAnalyzer parentColumnAnalyzer) : 
            base(field, analyzer, parentColumnAnalyzer)
        {
            Male = new AnalyzedValue(this, "Male");
            AnalyzedValues.Add(Male);

            Female = new AnalyzedValue(this, "Female");
            AnalyzedValues.Add(Female);

            EitherSex = new AnalyzedValue(this, "Either Sex");
            AnalyzedValues.Add(EitherSex);

            Unknown = new AnalyzedValue(this, "Unknown");
            AnalyzedValues.Add(Unknown);

        }

        public override void AnalyzeValue(object value)
        {
            base.AnalyzeValue(value);

            string theValue =  (value == null) ? "" : value.ToString();
            theValue = theValue.ToUpper();

            // Exactly one counter rises per call, so the four counts add up to the number of
            // values analyzed. Null becomes "", and any value matching no constant is counted as
            // Unknown.
            if (theValue == Gender.Male)
            {
                Male.Count++;
            }
            else if (theValue == Gender.Female)
            {
                Female.Count++;
            }
            else if (theValue == Gender.MaleAndFemale || theValue == Gender.FemaleAndMale)
            {
                EitherSex.Count++;
            }
            else
            {
                Unknown.Count++;
            }
        }
    }
}
