/*
 * Groups three DateTime-to-int dictionaries for new, modified and approved statistics, each fixed
 * by the constructor.
 */
using System;
using System.Collections.Generic;

namespace BrivoRia.BusinessLayer.Entities
{
    public class PeriodApproveStatisticInfo
    {
        public PeriodApproveStatisticInfo(Dictionary<DateTime,int> newStatistic, Dictionary<DateTime,int> modifiedStatistic, Dictionary<DateTime,int> approvedStatistic)
        {
            // The dictionaries are kept by reference, so changes the caller makes show through;
            // the private setters block only reassignment.
            NewStatistic = newStatistic;
            ModifiedStatistic = modifiedStatistic;
            ApprovedStatistic = approvedStatistic;
        }

        public Dictionary<DateTime, int> NewStatistic { get; private set; }

        public Dictionary<DateTime, int> ModifiedStatistic { get; private set; }

        public Dictionary<DateTime, int> ApprovedStatistic { get; private set; }
    }
}
