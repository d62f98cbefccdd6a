namespace BrivoRia
{
    /// <summary>
    /// Texts the main window's status bar shows for the program's states.
    /// </summary>
    public static class ApplicationStates
    {
        public const string ReadyToWork = "Ready";
    }
}
