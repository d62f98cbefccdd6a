using System;
using System.Windows.Forms;
using BrivoRia.Core.Entities.Security;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using ProductMatch.Common.UI.Controls;

namespace BrivoRia.RegularExpressions
{
    /// <summary>
    /// The pattern library of the current project: its categories, split at the dots of their
    /// names, with the patterns under them.
    /// </summary>
    public class PatternControl : BaseUserControl
    {
        private TreeList PatternTreeList;
        private TreeListColumn NameColumn;

        public PatternControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the library of the current project; with no project open the tree is emptied.
        /// </summary>
        public void FillCategories()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(FillCategories));
                return;
            }
            PatternTreeList.DataSource = Session.Current.CurrentProject == null
                ? null
                : LibraryTreeItem.CreateItemCollection(Session.Current.CurrentProject.Id);
        }

        private void InitializeComponent()
        {
            PatternTreeList = new TreeList();
            NameColumn = new TreeListColumn();
            SuspendLayout();
            NameColumn.Caption = "Pattern";
            NameColumn.FieldName = "DisplayName";
            NameColumn.Name = "NameColumn";
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 0;
            PatternTreeList.Columns.AddRange(new[] { NameColumn });
            PatternTreeList.Dock = DockStyle.Fill;
            PatternTreeList.KeyFieldName = "ID";
            PatternTreeList.ParentFieldName = "ParentID";
            PatternTreeList.Name = "PatternTreeList";
            PatternTreeList.OptionsBehavior.Editable = false;
            Controls.Add(PatternTreeList);
            Name = "PatternControl";
            Size = new System.Drawing.Size(805, 503);
            ResumeLayout(false);
        }
    }
}
