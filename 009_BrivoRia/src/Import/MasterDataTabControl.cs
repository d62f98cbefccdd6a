using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Import.MasterItems;
using DevExpress.XtraTab;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.Import
{
    /// <summary>
    /// The Master Data step: the master data sources of the project, all its items grouped as
    /// master items, and the items similar to each master item.
    /// </summary>
    public class MasterDataTabControl : BaseUserControl
    {
        private XtraTabControl TabControl;
        private XtraTabPage MasterDataPage;
        private XtraTabPage AllItemsPage;
        private XtraTabPage SimilarItemsPage;
        private MasterDataControl MasterDataControl;
        private AllItemsControl AllItemsControl;
        private SimilarItemsControl SimilarItemsControl;

        public MasterDataTabControl()
        {
            InitializeComponent();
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
            if (TabControl.SelectedTabPage == AllItemsPage)
            {
                if (reload || AllItemsControl.ProductItemsManager == null)
                {
                    var manager = new ProductItemsManager();
                    manager.LoadProductItems();
                    AllItemsControl.ProductItemsManager = manager;
                }
                AllItemsControl.FillGrid();
            }
            else if (TabControl.SelectedTabPage == SimilarItemsPage)
            {
                SimilarItemsControl.FillGrid();
            }
        }

        private void InitializeComponent()
        {
            TabControl = new XtraTabControl();
            MasterDataPage = new XtraTabPage();
            AllItemsPage = new XtraTabPage();
            SimilarItemsPage = new XtraTabPage();
            MasterDataControl = new MasterDataControl();
            AllItemsControl = new AllItemsControl();
            SimilarItemsControl = new SimilarItemsControl();
            SuspendLayout();
            MasterDataControl.Dock = DockStyle.Fill;
            MasterDataControl.Name = "MasterDataControl";
            AllItemsControl.Dock = DockStyle.Fill;
            AllItemsControl.Name = "AllItemsControl";
            SimilarItemsControl.Dock = DockStyle.Fill;
            SimilarItemsControl.Name = "SimilarItemsControl";
            MasterDataPage.Text = "Master Data";
            MasterDataPage.Controls.Add(MasterDataControl);
            AllItemsPage.Text = "Master Items";
            AllItemsPage.Controls.Add(AllItemsControl);
            SimilarItemsPage.Text = "Similar Items";
            SimilarItemsPage.Controls.Add(SimilarItemsControl);
            TabControl.Dock = DockStyle.Fill;
            TabControl.Name = "TabControl";
            TabControl.TabPages.AddRange(new[] { MasterDataPage, AllItemsPage, SimilarItemsPage });
            TabControl.SelectedTabPage = MasterDataPage;
            Controls.Add(TabControl);
            Name = "MasterDataTabControl";
            Size = new System.Drawing.Size(641, 579);
            ResumeLayout(false);
        }
    }
}
