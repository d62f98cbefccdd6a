namespace BrivoRia.Core.Entities
{
	/// <summary>
	/// Callback that reports a step description together with the current and total step counts.
	/// </summary>
	public delegate void CurrentProgressChanged(string currentStepDescription, long currentStep, long totalSteps);
}
