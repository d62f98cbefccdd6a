using System;

namespace BrivoRia.DbVersion
{
    /// <summary>
    /// One schema script and the database version it brings the database to.
    /// </summary>
    public class ScriptVersion : IComparable<ScriptVersion>
    {
        public ScriptVersion(Version number, string script)
        {
            Number = number;
            Script = script;
        }

        public Version Number { get; private set; }

        /// <summary>
        /// The script text; a BeforeScriptApplying handler may change it before it runs.
        /// </summary>
        public string Script { get; set; }

        public int CompareTo(string version)
        {
            return Number.CompareTo(new Version(version));
        }

        public int CompareTo(ScriptVersion other)
        {
            return Number.CompareTo(other.Number);
        }

        public override string ToString()
        {
            return Number.ToString();
        }
    }
}
