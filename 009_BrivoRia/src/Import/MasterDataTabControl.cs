/*
 * Hosts two tabs and routes activation to whichever tab is selected. The master data tab gets
 * ReloadData or Activated passed through. The similar items tab refills its grid, but only when a
 * project is open. Switching tabs counts as activation.
 */
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Import.MasterItems;
using DevExpress.XtraTab;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Import
{
    /// <summary>
    /// The Master Data step: the master data sources of the project and the items similar to each
    /// master item. Master items are set in the Data In step's DefineMasterItemsDialog, which stores them.
    /// </summary>
    public class MasterDataTabControl : BaseUserControl
    {
        private XtraTabControl TabControl;
        private XtraTabPage MasterDataPage;
        private XtraTabPage SimilarItemsPage;
        private MasterDataControl MasterDataControl;
        private SimilarItemsControl SimilarItemsControl;

        public MasterDataTabControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so selecting the first tab there does not
            // trigger activation.
            TabControl.SelectedPageChanged += (sender, e) => Activated();
        }

        public override void Activated()
        {
            ActivatePage(false);
        }

        public override void ReloadData()
        {
            ActivatePage(true);
        }

        private void ActivatePage(bool reload)
        {
            if (TabControl.SelectedTabPage == MasterDataPage)
            {
                if (reload)
                {
                    MasterDataControl.ReloadData();
                }
                else
                {
                    MasterDataControl.Activated();
                }
                return;
            }
            if (Session.Current.CurrentProject == null)
            {
                return;
            }
            // FillGrid runs for both activation and reload; the flag only matters for the master
            // data tab.
            if (TabControl.SelectedTabPage == SimilarItemsPage)
            {
                SimilarItemsControl.FillGrid();
            }
        }

        private void InitializeComponent()
        {
            TabControl = new XtraTabControl();
            MasterDataPage = new XtraTabPage();
            SimilarItemsPage = new XtraTabPage();
            MasterDataControl = new MasterDataControl();
            SimilarItemsControl = new SimilarItemsControl();
            SuspendLayout();
            MasterDataControl.Dock = DockStyle.Fill;
            MasterDataControl.Name = "MasterDataControl";
            SimilarItemsControl.Dock = DockStyle.Fill;
            SimilarItemsControl.Name = "SimilarItemsControl";
            MasterDataPage.Text = "Master Data";
            MasterDataPage.Controls.Add(MasterDataControl);
            SimilarItemsPage.Text = "Similar Items";
            SimilarItemsPage.Controls.Add(SimilarItemsControl);
            TabControl.Dock = DockStyle.Fill;
            TabControl.Name = "TabControl";
            TabControl.TabPages.AddRange(new[] { MasterDataPage, SimilarItemsPage });
            TabControl.SelectedTabPage = MasterDataPage;
            Controls.Add(TabControl);
            Name = "MasterDataTabControl";
            Size = new System.Drawing.Size(641, 579);
            ResumeLayout(false);
        }
    }
}
