/*
 * Carries the script about to be applied, so a handler can read or change it first.
 */
using System;

namespace BrivoRia.DbVersion.EventArg
{
    public class BeforeScriptApplyingEventArgs : EventArgs
    {
        public BeforeScriptApplyingEventArgs(ScriptVersion version)
        {
            Version = version;
        }

        public ScriptVersion Version { get; private set; }
    }
}
