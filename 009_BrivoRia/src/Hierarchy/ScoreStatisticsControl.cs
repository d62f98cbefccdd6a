/*
 * Builds a read-only grid listing a definition's properties with their scores and whether any
 * matched rule refers to them, plus a footer total of the matched scores. PrepareStatistisc fills
 * the shared list and binds it; the footer draw handler later reads that same list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Data;
using BrivoRia.Storage.MsSqlStorage;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace BrivoRia.Hierarchy {
    public partial class ScoreStatisticsControl : UserControl {
        private List<PropertyInfo> _properties = new List<PropertyInfo>();
        private List<ScoreStatisticsInfo> _scoreStatistics = new List<ScoreStatisticsInfo>();

        public ScoreStatisticsControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Unbinds the grid first, so a null definition returns with the grid left empty.
        /// </summary>
        public void PrepareStatistisc(List<ProductDefinitionScore> matchedRules, Definition currentDefinition) {
            this.ScoreStatisticsGridControl.DataSource = null;
            _properties.Clear();

            if (currentDefinition == null) return;

            // An empty Id loads no properties, so an empty list gets bound.
            if (currentDefinition.Id != Guid.Empty) {
                using (var definitionDao = ServiceFactory.CreateDefinitionService(true)) {
                    this._properties.AddRange(definitionDao.GetPropertyListForDefinition(currentDefinition.Id));
                }
            }

            _scoreStatistics.Clear();

            foreach (PropertyInfo info in _properties) {
                // Only the first entry per PropertyId is kept, and a null Score counts as 0.
                if (!_scoreStatistics.Select(i => i.PropertyId).Contains(info.PropertyId)) {
                    _scoreStatistics.Add(new ScoreStatisticsInfo {
                        PropertyId = info.PropertyId,
                        PropertyName = info.Name,
                        AttributeScore = info.Score ?? 0,
                        IsMatched = false
                    });
                }
            }

            // Rules whose PropertyId has no entry are ignored, so IsMatched stays false unless a
            // matching rule names that property.
            foreach (ProductDefinitionScore item in matchedRules.Where(i => i.IsMatch)) {
                var info = _scoreStatistics.Where(i => i.PropertyId == item.Rule.PropertyId).FirstOrDefault();
                if (info != null)
                    info.IsMatched = item.IsMatch;
            }

            this.ScoreStatisticsGridControl.DataSource = _scoreStatistics;
        }

        private void ScoreStatisticsGridView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e) {
            if (e.Column.FieldName == this.AttributeScoreColumn.FieldName) {
                // Scores 3, 5 and 2 with the first and third matched give 5; this text replaces
                // the column's configured summary format.
                double sum = _scoreStatistics.Where(s => s.IsMatched).Select(s => s.AttributeScore).Sum();
                e.Info.DisplayText = string.Format("TotalScore = {0}", sum);
            }
        }
    }
}
