namespace BrivoRia.WPFControls.RegEx
{
    using System;

    /// <summary>
    /// Asks the workspace's host for the sample text the built expression is matched against;
    /// the handler sets SampleInput.
    /// </summary>
    public class SampleInputRequestEventArgs : EventArgs
    {
        public SampleInputRequestEventArgs()
        {
            SampleInput = string.Empty;
        }

        public string SampleInput { get; set; }
    }
}
