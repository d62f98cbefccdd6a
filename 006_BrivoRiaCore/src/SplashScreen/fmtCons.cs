namespace BrivoRia.Core.SplashScreen
{
    /// <summary>
    /// Signs used in the texts of the tip of the day.
    /// </summary>
    internal static class fmtCons
    {
        /// <summary>
        /// The approximately-equal sign.
        /// </summary>
        public const string approxEqual = "\u2248";
    }
}
