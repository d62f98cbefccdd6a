/*
 * Event handlers for the fuzzy-suggestion part of the hierarchy control. The similar-words grid
 * tints rows whose rules include the current category, and lets a row be dragged as a
 * SimilarRulesForWord. The fuzzy level, category-only toggle and source checklist each store their
 * setting, clear the suggestion highlighting and redraw the text from _cachedHierarchy. Focusing a
 * suggestion marks its word as Selected, and _previousSelectedWord keeps that word's former type
 * so the mark can be undone later.
 */
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Dictionary;
using BrivoRia.Core.Entities;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraRichEdit;
using log4net;
using ProductMatch.Common.UI.Controls;
using ProductMatch.Common.UI.Help;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Point = System.Drawing.Point;

namespace BrivoRia.Hierarchy
{
    public partial class HierarchyTreeControl 
    {
        private void FuzzySimilarWordsView_RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            if (e.RowHandle >= 0)
            {
                var row = view.GetRow(e.RowHandle) as SimilarRulesForWord;
                // The row is tinted when any of its rules with an expression belongs to
                // currentCategoryId.
                if (row != null && row.Rules.RulesWithExpression.Any(i => i.DefinitionId == currentCategoryId))
                {
                    e.Appearance.BackColor = Color.PaleTurquoise;
                }
            }
        }

        private void FuzzySimilarWordsView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;

            // Reset first so a click outside a row, or with a modifier key, cannot leave an old
            // drag start behind.
            downHitInfo = null;

            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (Control.ModifierKeys != Keys.None) return;
            if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
                downHitInfo = hitInfo;
        }

        private void FuzzySimilarWordsView_MouseMove(object sender, MouseEventArgs e)
        {
            var gridView = sender as GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The drag threshold is a DragSize box centred on the press point. With DragSize
                // 4x4 and a press at (100,50), the box is (98,48) to (102,52), so moving to
                // (103,50) starts the drag.
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                    downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    SimilarRulesForWord row =
                        gridView.GetRow(downHitInfo.RowHandle) as SimilarRulesForWord;
                    gridView.GridControl.DoDragDrop(row, DragDropEffects.Move);
                    // Cleared after DoDragDrop returns so further moves with the button still down
                    // do not start a second drag.
                    downHitInfo = null;
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }

        private void FuzzySimilarWordsGrid_DragOver(object sender, DragEventArgs e)
        {
            // Only a SimilarRulesForWord payload is accepted; any other data shows the no-drop
            // effect.
            if (e.Data.GetDataPresent(typeof(SimilarRulesForWord)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void ClearSuggestingHighlighting()
        {
            if (_previousSelectedWord != null)
            {
                // Before the suggestion marks are wiped, the previously selected word gets its
                // saved type back so it shows its normal highlighting again.
                var word = highlightWord.GetWordHighlightning(_previousSelectedWord.Word, _previousSelectedWord.StartPos);
                if (word != null)
                    word.TypeWord = _previousSelectedWord.TypeWord;
            }
            highlightWord.ClearSuggestingHighlighting();
        }

        private void SpinEditFuzzyLevel_EditValueChanged(object sender, EventArgs e)
        {
            _fuzzyLevel = (double) SpinEditFuzzyLevel.Value;
            if (_cachedHierarchy != null)
            {
                ClearSuggestingHighlighting();
                FillRichTextEditor(_cachedHierarchy);
            }
        }

        private void SuggestionView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            Suggestion suggestion = SuggestionView.GetRow(e.FocusedRowHandle) as Suggestion;
            if (suggestion != null)
            {
                // Undo the last selection before marking the new one, so at most one word carries
                // WordType.Selected.
                if (_previousSelectedWord != null)
                {
                    var word = highlightWord.GetWordHighlightning(_previousSelectedWord.Word, _previousSelectedWord.StartPos);
                    if (word != null)
                        word.TypeWord = _previousSelectedWord.TypeWord;
                } 
                
                var target = highlightWord.GetWordHighlightning(suggestion.SourceText, suggestion.StartPosition);
                if (target != null)
                {
                    // Save the target's current type before overwriting it, so a later focus
                    // change or clear can restore it.
                    _previousSelectedWord = new KeyWordDictionary(target.Word, target.TypeWord, target.StartPos, false, false);
                    target.TypeWord = WordType.Selected;
                }
                // After the word types change, the highlighter is told to clear its highlight
                // position and run again.
                highlightWord.ClearHighlightPosition();
                highlightWord.ForceExecute();
            }
        }

        private void CheckEditSuggestOnlyFromSelectedCategory_CheckedChanged(object sender, EventArgs e)
        {
            _suggestionsOnlyFromMatchedCategoryRules = CheckEditSuggestOnlyFromSelectedCategory.Checked;
            if (_cachedHierarchy != null)
            {
                ClearSuggestingHighlighting();
                FillRichTextEditor(_cachedHierarchy);
            }
        }

        private SuggestionOptions GetCheckedSuggestionOptions()
        {
            var result = SuggestionOptions.None;
            // Each item's Value is unboxed as short, so it must hold a boxed short or the cast
            // throws. The result depends on item order: with A=1 checked and B=2 unchecked, the
            // steps give 0|1=1, then 1&~2=1. An unchecked item that shares a bit with an earlier
            // checked one removes that bit.
            foreach (CheckedListBoxItem item in CheckedComboBoxSuggestedSources.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    result = result | (SuggestionOptions) (short) item.Value;
                }
                else
                {
                    result = result & ~(SuggestionOptions) (short) item.Value;
                }
            }
            return result;
        }

        private void CheckedComboBoxSuggestedSources_Properties_Closed(object sender, ClosedEventArgs e)
        {
            // Only a normal close applies the new choices; a cancelled popup keeps the old options
            // and skips the redraw.
            if (e.CloseMode == PopupCloseMode.Normal)
            {
                _suggestionOptions = GetCheckedSuggestionOptions();
                if (_cachedHierarchy != null)
                {
                    ClearSuggestingHighlighting();
                    FillRichTextEditor(_cachedHierarchy);
                }
            }
        }

        /// <summary>Эта функция принудительно очищает все ресурсы.</summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only during explicit disposal, before the base class
            // runs its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
