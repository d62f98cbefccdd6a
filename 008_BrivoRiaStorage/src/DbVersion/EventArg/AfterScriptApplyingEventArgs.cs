using System;

namespace BrivoRia.DbVersion.EventArg
{
    public class AfterScriptApplyingEventArgs : EventArgs
    {
        public AfterScriptApplyingEventArgs(ScriptVersion version, int scriptIndex, int totalScripts)
        {
            Version = version;
            ScriptIndex = scriptIndex;
            TotalScripts = totalScripts;
        }

        public ScriptVersion Version { get; private set; }

        /// <summary>
        /// How many scripts of this update have been applied, this one included.
        /// </summary>
        public int ScriptIndex { get; private set; }

        public int TotalScripts { get; private set; }
    }
}
