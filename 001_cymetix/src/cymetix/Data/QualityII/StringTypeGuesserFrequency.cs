/*
 * Holds one row of a profiling result: a type guesser with its record count, its percentage of all
 * records, and its percentage of non-null records, which StringDataProfiler fills in after
 * construction.
 */
using System;
 
namespace cymetix.Data.QualityII {
    /// <summary>
    /// This the one record in a profile result
    /// </summary>
    public class StringTypeGuesserFrequency {
        public readonly StringTypeGuesserCommon TypeGuesser;
        public readonly Int32 Frequency;
        public double Percent;
 
        private double notNullsPercent;
 
        public StringTypeGuesserFrequency(StringTypeGuesserCommon typeGuesser, Int32 frequency, double percent) {
            TypeGuesser = typeGuesser;
            Frequency = frequency;
            Percent = percent;
        }
 
        public double NotNullsPercent {
            get {
                return notNullsPercent;
            }
            set {
                notNullsPercent = value;
            }
        }
 
        public bool Classified
        {
            get
            {
                // Decided by description text alone: rows named as the unclassified or null rows
                // are not classified, whatever guesser they hold.
                return TypeGuesser.Description != StringDataProfiler.UnclassifiedDescription
                    && TypeGuesser.Description != StringDataProfiler.NullDescription; 
            }
        }
    }
}
