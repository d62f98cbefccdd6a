/*
 * A grid dialog with two modes, picked once at Load from whether editElements has any entries.
 * With entries, it binds editElements and only the Expression column can be changed. Without
 * entries, it binds the private element list, which callers reach and fill through
 * GetEditExpressionList, and only the word column can be changed. Edits go straight into the bound
 * objects, and ValidateUserInput commits the cell still being typed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using BrivoRia.Dictionaries.Entity;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Dictionaries
{
    /// <summary>
    /// Edits the text of numeric expressions: the sample values given in editElements, or the
    /// dictionary elements given in the edit list; GetEditExpressionList returns the elements with
    /// their edited words.
    /// </summary>
    public class EditNumericExpressionDialog : BaseDialog
    {
        public List<ValueExpression> editElements = new List<ValueExpression>();
        public DictionarySettings dSettings;
        /// <summary>
        /// Bound to the grid only when editElements is empty. GetEditExpressionList hands out this
        /// same instance, not a copy, so elements a caller adds before the form loads appear in the
        /// grid, and edits show up in what the caller holds.
        /// </summary>
        private readonly List<EditNumericExpressionElement> editExpressionList = new List<EditNumericExpressionElement>();
        private readonly GridControl ElementsGrid;
        private readonly GridView ElementsView;

        public EditNumericExpressionDialog()
        {
            ElementsGrid = new GridControl { Dock = DockStyle.Fill };
            ElementsView = new GridView();
            ElementsView.GridControl = ElementsGrid;
            ElementsGrid.MainView = ElementsView;
            ElementsGrid.ViewCollection.Add(ElementsView);
            // The 40-pixel bottom padding keeps the grid clear of the buttons, which sit at y 360
            // in a 395-pixel-high client area.
            var content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(0, 0, 0, 40) };
            content.Controls.Add(ElementsGrid);
            Controls.Add(content);
            // The last index in Controls is the bottom of the z-order, so the full-size panel is
            // drawn behind OkButton and CancelButton rather than over them.
            Controls.SetChildIndex(content, Controls.Count - 1);
            ClientSize = new System.Drawing.Size(604, 395);
            OkButton.Location = new System.Drawing.Point(436, 360);
            CancelButton.Location = new System.Drawing.Point(517, 360);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edit Numeric Expressions";
            Load += EditNumericExpressionDialog_Load;
        }

        public List<EditNumericExpressionElement> GetEditExpressionList()
        {
            return editExpressionList;
        }

        protected override bool ValidateUserInput()
        {
            // Posts the value of a cell still open in its editor into the bound object; without
            // it, the last edit made before pressing OK would be lost.
            ElementsView.CloseEditor();
            return true;
        }

        private void EditNumericExpressionDialog_Load(object sender, EventArgs e)
        {
            // The mode is fixed here: filling editElements after the form has loaded leaves the
            // columns of the other mode in place.
            if (editElements.Count > 0)
            {
                ElementsView.Columns.AddRange(new[]
                {
                    new GridColumn { Caption = "Data", FieldName = "Data", Visible = true, VisibleIndex = 0 },
                    new GridColumn { Caption = "Expression", FieldName = "ExpressionString", Visible = true, VisibleIndex = 1 }
                });
                ElementsView.Columns["Data"].OptionsColumn.AllowEdit = false;
                ElementsGrid.DataSource = editElements;
            }
            else
            {
                ElementsView.Columns.AddRange(new[]
                {
                    new GridColumn { Caption = "Before", FieldName = "BeforeText", Visible = true, VisibleIndex = 0 },
                    new GridColumn { Caption = "Word", FieldName = "EditElementWord", Visible = true, VisibleIndex = 1 },
                    new GridColumn { Caption = "After", FieldName = "AfterText", Visible = true, VisibleIndex = 2 }
                });
                ElementsView.Columns["BeforeText"].OptionsColumn.AllowEdit = false;
                ElementsView.Columns["AfterText"].OptionsColumn.AllowEdit = false;
                ElementsGrid.DataSource = editExpressionList;
            }
        }
    }
}
