/*
 * Pairs one MsSqlStorage.OutputColumn with one OutputColumnRule. Both are set only through the
 * constructor, and their private setters keep outside code from replacing either one afterwards.
 */
#region Using directives
using BrivoRia.Core;
#endregion

#pragma warning disable
namespace BrivoRia.Storage.Entities
{
    public class Column2Output
    {
        private MsSqlStorage.OutputColumn column;
        private OutputColumnRule rule;

        /// <summary>
        /// The arguments are stored as given, with no null checks, so either property can come back
        /// null.
        /// </summary>
        public Column2Output(MsSqlStorage.OutputColumn column, OutputColumnRule rule)
        {
            this.Column = column;
            this.Rule = rule;
        }

        public MsSqlStorage.OutputColumn Column
        {
            get
            {
                return this.column;
            }
            private set
            {
                this.column = value;
            }
        }

        public OutputColumnRule Rule
        {
            get
            {
                return this.rule;
            }
            private set
            {
                this.rule = value;
            }
        }
    }
}

#pragma warning restore
