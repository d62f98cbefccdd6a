/*
 * Lets the user check data sets in a drop-down tree and reports their ids. ReloadData fills the
 * tree with sources whose IsSelected is true. Each checkbox change shows the first checked caption
 * in the editor and raises SelectionChanged. Closing the drop-down sets the tooltip to the
 * captions of the checked nodes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using BrivoRia.BusinessLayer.Services;
using BrivoRia.Storage;
using BrivoRia.Storage.MsSqlStorage;

using DevExpress.XtraEditors.Controls;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace BrivoRia.Statistic
{
    public partial class SelectDataSetForStatisticControl : UserControl
    {
        [Description("Occurs when checked items changed."),
        Category("Custom"),
        Browsable(true)]
        public event EventHandler SelectionChanged;

        void OnSelectionChanged()
        {
            // Raised only when a handler is attached.
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        public SelectDataSetForStatisticControl()
        {
            InitializeComponent();
            InitComponents();
        }

        private void InitComponents()
        {
            // The closed editor shows a row's DataSetCaption field.
            DataSourceSelectLookupEdit.Properties.DisplayMember = "DataSetCaption";
            DataSourceSelectLookupEdit.Closed += new ClosedEventHandler(DataSourceSelectLookupEdit_Closed);
        }

        public List<Guid> SelectedDataSets
        {
            // Maps checked nodes to their vwAllSource ids; gives an empty list when none are
            // checked.
            get { return treeList.GetAllCheckedNodes().Select(n => (treeList.GetDataRecordByNode(n) as vwAllSource).Id).ToList(); }
        }

        public void ReloadData()
        {
            using (var service = ServiceFactory.CreateDataSourceService(true))
            {
                // A null IsSelected counts as false, and ToList loads the rows before the service
                // is disposed.
                treeList.DataSource = service.GetAllSources()
                    .Where(s => (s.IsSelected) ?? false)
                    .ToList();
            }
        }


        private void DataSourceSelectTreeList_NodeChanged(object sender, NodeChangedEventArgs e)
        {
            // Only checkbox changes update the editor and raise the event.
            if (e.ChangeType != NodeChangeTypeEnum.CheckedState)
                return;

            var firstChecked = treeList.GetAllCheckedNodes().FirstOrDefault(n => (treeList.GetDataRecordByNode(n) as vwAllSource).IsSelected ?? false);
            // With nothing checked, null clears the editor's value.
            DataSourceSelectLookupEdit.EditValue = firstChecked != null
                ? (treeList.GetDataRecordByNode(firstChecked) as vwAllSource).DataSetCaption
                : null;

            OnSelectionChanged();
        }

        private string DisplayString()
        {
            var parents = new List<TreeListNode>();
            // Skips a checked node whose ancestor was kept earlier, so a checked branch is listed
            // once.
            foreach (TreeListNode node in treeList.GetAllCheckedNodes())
                if (parents.FirstOrDefault(n => node.HasAsParent(n)) == null)
                    parents.Add(node);
            // Captions A and B join to ", A, B", and TrimStart leaves "A, B".
            return parents.Select(n => (treeList.GetDataRecordByNode(n) as vwAllSource).DataSetCaption).Aggregate("", (s, c) => s + ", " + c).TrimStart(new[] { ',', ' ' });
        }

        private void DataSourceSelectLookupEdit_Closed(object sender, ClosedEventArgs e)
        {
            // The tooltip is rebuilt only when the drop-down closes.
            DataSourceSelectLookupEdit.ToolTip = DisplayString();
        }
    }
}
