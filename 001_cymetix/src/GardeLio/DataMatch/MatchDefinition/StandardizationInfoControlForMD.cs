/*
 * Shows one StandardizationInfo in two parts: a read-only property grid of its fields and a grid
 * of its StandardDataSets. ReloadData binds both; Activated always reloads, while Load reloads
 * only if CurrentStandardInfo is already set.
 */
using System;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core.Entities;
using System.Windows.Forms;

namespace GardeLio.DataMatch.MatchDefinition
{
    public partial class StandardizationInfoControlForMD : ProductMatch.Common.UI.Controls.BaseUserControl
    {
        public StandardizationInfoControlForMD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting this does not refresh the display; call ReloadData afterwards or set it before
        /// Load or Activated.
        /// </summary>
        public StandardizationInfo CurrentStandardInfo { get; set; }

        public override void RefreshCommandState(string commandName, out CommandFlag flag)
        {
            flag = CommandFlag.None;
        }
        public override void Activated()
        {
            ReloadData();
        }
        public override void ReloadData()
        {
            StandardPropertyGridControl.SelectedObject = CurrentStandardInfo;
            // A null info clears the data set grid so the previous info's data sets are not left
            // showing.
            if (CurrentStandardInfo != null)
                DataSetGrid.DataSource = CurrentStandardInfo.StandardDataSets;
            else
                DataSetGrid.DataSource = null;
        }
        private void StandardizationInfoControlForMD_Load(object sender, System.EventArgs e)
        {
            if (CurrentStandardInfo != null)
            {
                ReloadData();
            }
        }
    }
}
