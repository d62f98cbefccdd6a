namespace BrivoRia.Core.DataStorage
{
    /// <summary>
    ///     Contains information about processed data
    /// </summary>
    public class ProcessingStatistic
    {
        #region Constructors

        /// <summary>
        ///     Constructor
        /// </summary>
        public ProcessingStatistic()
        {
        }

        #endregion

        /// <summary>
        /// Starts at zero. The setter has no range check, so callers keep the count themselves.
        /// </summary>
        private int suggestionsApplied;

        #region Properties

        /// <summary>
        ///     Count of applied suggestions
        /// </summary>
        public int SuggestionsApplied
        {
            get { return suggestionsApplied; }
            set { suggestionsApplied = value; }
        }

        #endregion
    }
}
