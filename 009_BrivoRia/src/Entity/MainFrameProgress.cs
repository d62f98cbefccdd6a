namespace BrivoRia.Entity
{
    /// <summary>
    /// One progress update of the main window's status bar: the stage text and its percentage.
    /// A negative percentage carries only the stage message.
    /// </summary>
    public class MainFrameProgress
    {
        public MainFrameProgress(int percentage, string stage, bool isMarqueeProgress)
        {
            Percentage = percentage;
            Stage = stage;
            IsMarqueeProgress = isMarqueeProgress;
        }

        public int Percentage { get; private set; }

        public string Stage { get; private set; }

        public bool IsMarqueeProgress { get; private set; }

        public bool StageMessageOnly
        {
            get { return Percentage < 0; }
        }
    }
}
