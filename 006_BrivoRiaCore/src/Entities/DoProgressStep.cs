/*
 * Progress callbacks that take a processed-item count, or current and total steps.
 */
namespace BrivoRia.Core.Entities
{
    public delegate void DoProgressStep(int processedItemsCount);
    public delegate void ProgressChanged(int currentStep, int totalSteps);
}
