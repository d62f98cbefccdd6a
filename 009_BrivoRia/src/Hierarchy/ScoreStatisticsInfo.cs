/*
 * Holds one property's identifier, name, attribute score and match flag as a plain data record.
 */
using System;

namespace BrivoRia.Hierarchy
{
    internal class ScoreStatisticsInfo
    {
        public Guid PropertyId { get; set; }
        public string PropertyName { get; set; }
        public double AttributeScore { get; set; }
        public bool IsMatched { get; set; }
    }
}
