using System;

namespace BrivoRia.Controls.Navigation
{
    /// <summary>
    /// The workflow step (its TabIndex in NavigationControl) the user selected.
    /// </summary>
    public class StepSelectedEventArgs : EventArgs
    {
        public StepSelectedEventArgs(int step)
        {
            Step = step;
        }

        public int Step { get; private set; }
    }
}
