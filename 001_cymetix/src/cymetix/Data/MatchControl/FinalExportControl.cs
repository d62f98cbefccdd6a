/*
 * Combines an export-settings panel docked at the top with a result panel that fills the rest,
 * forwarding the project to the first and the result indexer to the second. It also exposes the
 * indexer's fuzzy level as its own property. Run and RefreshControl only delegate to the two child
 * controls, so Project and Indexer should be set before either is called.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;


using DataMatch;
using cymetix.Data.Format;

using cymetix.XtraGridHelper;
using cymetix.FuzzyDups;


using ProductMatch.Common.UI.Help;

namespace cymetix.Data.MatchControl
{
    public partial class FinalExportControl : DevExpress.XtraEditors.XtraUserControl, IControlHelp
    {  
        // Project Member
        private Project project;
        private ResultIndexer indexer;
        private DataRowsHelper groupDataRows;

        public FinalExportControl()
        {
            InitializeComponent();
        }

        #region PROPERTIES

        public Project Project
        {
            get
            {
                return this.project;
            }
            set
            {
                this.project = value;

                // A null project is stored here but not forwarded, so the settings panel keeps
                // whatever project it had until RefreshControl passes Project through
                // unconditionally.
                if (project != null)
                {
                    finalExportSettingsControl.Project = project;
                }
            }
        }

        public float FuzzyLevel
        {
            get
            {
                // Reads as 0 while no indexer is set, and a write with no indexer is silently
                // dropped, so assign Indexer before FuzzyLevel.
                float fuzzyLevel = 0;

                if (this.Indexer != null)
                {
                    fuzzyLevel = this.Indexer.FuzzyLevel;
                }

                return fuzzyLevel;
            }
            set
            {
                if (this.Indexer != null)
                {
                    this.Indexer.FuzzyLevel = value;
                }
            }
        }

        public ResultIndexer Indexer
        {
            get
            {
                return this.indexer;
            }
            set
            {
                this.indexer = value;
                // Unlike Project, null is forwarded too and clears the result panel's indexer.
                this.finalResultControl.Indexer = indexer;
            }
        }

        public DataRowsHelper GroupDataRows
        {
            get
            {
                return groupDataRows;
            }
            set
            {
                this.groupDataRows = value;
            }
        }
        #endregion

        public void Run()
        {
            finalResultControl.Run();
        }

        public void RefreshControl()
        {
            // Reassigns the project, null included, so the settings panel reflects the current
            // value before the result panel refreshes.
            finalExportSettingsControl.Project = Project;
            finalResultControl.RefreshControl();
        }

        #region IControlHelp Members

        public string TopicId
        {
            get
            {
                return @"final-export-tab.html";
            }
        }

        #endregion
    }
}
