/*
 * Hosts a column selector above a source preview and keeps both in step for one DataSource. On
 * load it copies its four highlight colours into both child controls and rebinds them to Source.
 * When the selector's focused field or a column's state changes, or the preview's show-all button
 * is pressed, the preview is re-filtered to the focused field and its columns re-highlighted from
 * the flags on Source.Fields. Source must be set before Load or RefreshData, since both read it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities;
using BrivoRia.Engine;
using BrivoRia.Utils;
using DevExpress.XtraBars;

namespace BrivoRia.Import
{
    public partial class ImportControl : DevExpress.XtraEditors.XtraUserControl
    {
        public DataSource Source { get; set; }

        /// <summary>
        /// These colours are copied into the child controls only in Load, so changing them
        /// afterwards does not reach the children.
        /// </summary>
        [System.ComponentModel.Category("View Apperance")]
        public System.Drawing.Color ItemDefinitionColor { get; set; }

        [System.ComponentModel.Category("View Apperance")]
        public System.Drawing.Color RequiredAttributeColor { get; set; }

        [System.ComponentModel.Category("View Apperance")]
        public System.Drawing.Color ScoringAttributeColor { get; set; }

        [System.ComponentModel.Category("View Apperance")]
        public System.Drawing.Color ToMatchColor { get; set; }

        /// <summary>
        /// Raised after either selector handler has already refreshed and re-highlighted the
        /// preview.
        /// </summary>
        public event EventHandler ActiveFieldChanged;

        public ImportField ActiveField
        {
            get { return ColumnsSelector.ActiveField; }
        }

        public ImportControl()
        {
            InitializeComponent();
        }

        public void CloseEditors()
        {
            ColumnsSelector.CloseEditor();
        }

        public void SaveSettings()
        {
            SourcePreview.SaveSettings();
        }

        private void ColumnsSelector_ActiveFieldChanged(object sender, System.EventArgs e)
        {
            SourcePreview.ShowColumns(ColumnsSelector.FocusedField, ColumnsSelector.DataSource);
            HighlightColumns();
            DoActiveFieldChanged();
        }

        private void ImportControl_Load(object sender, System.EventArgs e)
        {
            // Returns early in the designer so that Source is not read there.
            if (WinFormsUtils.IsComponentInDesignMode(this)) return;
            ColumnsSelector.ItemDefinitionColor = ItemDefinitionColor;
            ColumnsSelector.RequiredAttributeColor = RequiredAttributeColor;
            ColumnsSelector.ScoringAttributeColor = ScoringAttributeColor;
            ColumnsSelector.ToMatchColor = ToMatchColor;
            SourcePreview.ItemDefinitionColor = ItemDefinitionColor;
            SourcePreview.RequiredAttributeColor = RequiredAttributeColor;
            SourcePreview.ScoringAttributeColor = ScoringAttributeColor;
            SourcePreview.ToMatchColor = ToMatchColor;

            // Runs after the colours are pushed, so the first highlight uses them.
            RefreshDataGrids();
        }

        private void ColumnsSelector_ColumnStateChanged(object sender, System.EventArgs e)
        {
            SourcePreview.ShowColumns(ColumnsSelector.FocusedField, ColumnsSelector.DataSource);
            HighlightColumns();
            DoActiveFieldChanged();
        }

        public void RefreshData()
        {
            // Unlike RefreshDataGrids, this keeps the preview's Source and the master and to-match
            // flags, and only rebinds the fields and reloads data.
            ColumnsSelector.DataSource = Source.Fields;
            ColumnsSelector.RefreshData();
            SourcePreview.AddColumns();
            SourcePreview.RefreshData();
            SourcePreview.ShowColumns(ColumnsSelector.FocusedField, ColumnsSelector.DataSource);
            HighlightColumns();
        }

        private void ClearUpGrids()
        {
            ColumnsSelector.DataSource = null;
            SourcePreview.Source = null;
            ColumnsSelector.IsMasterSource = false;
            ColumnsSelector.IsToMatchSource = false;
            ColumnsSelector.SourceName = "Source";
        }

        private void RefreshDataGrids()
        {
            // Clears the old bindings and resets the flags before applying the new Source's
            // values.
            ClearUpGrids();
            ColumnsSelector.IsMasterSource = Source.IsMaster;
            ColumnsSelector.IsToMatchSource = Source.IsToMatch;
            ColumnsSelector.SourceName = Source.TableName;
            ColumnsSelector.DataSource = Source.Fields;
            SourcePreview.Source = Source;
            SourcePreview.AddColumns();
            SourcePreview.ShowColumns(ColumnsSelector.FocusedField, ColumnsSelector.DataSource);
            HighlightColumns();
        }

        private void HighlightColumns()
        {
            // Passes null as the active name when the selector has no fields or no active field.
            // Source.Fields is cast to List<ImportField>, so any other runtime type throws
            // InvalidCastException. For fields A (ItemDefinition) and B (RequiredAttribute and
            // ScoringAttribute), the lists are [A], [B], [B] and [], with the last list holding
            // fields flagged for row matching, item name or value column.
            SourcePreview.HighlightColumns(ColumnsSelector.HasFields && ColumnsSelector.ActiveField != null
                ? ColumnsSelector.ActiveField.FieldName : null,
                ((List<ImportField>)Source.Fields).FindAll(f => f.ItemDefinition).Select(f => f.FieldName).ToList(),
                ((List<ImportField>)Source.Fields).FindAll(f => f.RequiredAttribute).Select(f => f.FieldName).ToList(),
                ((List<ImportField>)Source.Fields).FindAll(f => f.ScoringAttribute).Select(f => f.FieldName).ToList(),
                ((List<ImportField>)Source.Fields).FindAll(f => f.TextForRowMatching || f.ItemName || f.IsValueColumn).Select(f => f.FieldName).ToList());
        }

        private void DoActiveFieldChanged()
        {
            // Skips raising when nothing is subscribed.
            if (ActiveFieldChanged != null) ActiveFieldChanged.Invoke(this, new System.EventArgs());
        }

        /// <summary>
        /// Reapplies the same filter and highlight but does not raise ActiveFieldChanged, since the
        /// active field has not changed.
        /// </summary>
        private void SourcePreview_ShowAllColumnsButtonPressed(object sender, System.EventArgs e)
        {
            SourcePreview.ShowColumns(ColumnsSelector.FocusedField, ColumnsSelector.DataSource);
            HighlightColumns();
        }
    }
}
