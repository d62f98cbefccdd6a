using System.Collections.Generic;
using BrivoRia.Core.Entities;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.BusinessLayer.Services
{
    /// <summary>
    /// State shared by the steps that write an imported hierarchy: the project written to, the
    /// stored attributes by upper-cased name, and the progress of the bulk copies, which each step
    /// starts again from lastCount = 0.
    /// </summary>
    internal sealed class BulkCopyProgressTracker
    {
        public System.Guid PendingId;
        public DoProgressStep StepProgress;
        public int lastCount;
        public Dictionary<string, Property> PropertiesByName;

        /// <summary>
        /// Files a new attribute under its upper-cased name unless one is filed there.
        /// </summary>
        public void IndexProperty(Property property)
        {
            var key = property.Name.ToUpper();
            if (!PropertiesByName.ContainsKey(key))
                PropertiesByName.Add(key, property);
        }

        public void ReportBatchOne(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchTwo(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchThree(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchFour(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchFive(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchSix(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchSeven(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchEight(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        public void ReportBatchNine(string currentStepDescription, long currentStep, long totalSteps)
        {
            Report(currentStep);
        }

        /// <summary>
        /// Steps the progress by the rows copied since the last report of the current copy.
        /// </summary>
        private void Report(long copied)
        {
            if (StepProgress != null && copied > lastCount)
                StepProgress((int)copied - lastCount);
            lastCount = (int)copied;
        }
    }
}
