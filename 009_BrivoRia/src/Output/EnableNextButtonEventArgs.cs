using System;
namespace BrivoRia.Output
{
    /// <summary>
    /// Enable Next Button Event Arguments
    /// </summary>
    public class EnableNextButtonEventArgs : EventArgs
    {
        /// <summary>
        /// Enable or Disable next button on the wizard
        /// </summary>
        public bool EnableNextButton { get; set; }

        /// <summary>
        /// Initiates enable next button event arguments
        /// </summary>
        public EnableNextButtonEventArgs(bool enableNextButton)
        {
            // The public setter means the constructor only sets the initial value; any code
            // holding these arguments can overwrite it afterwards.
            EnableNextButton = enableNextButton;
        }
    }
}
