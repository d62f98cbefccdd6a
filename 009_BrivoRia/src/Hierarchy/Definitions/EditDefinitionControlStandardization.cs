/*
 * Edits the per-attribute standardization settings of one definition in a grid: score, threshold,
 * the primary flag and the ignore-empty flag, each bound to a `PropertyInfo` row. The
 * `_properties` list is the shared state; it is filled by `DataSource` or `ReloadData` and written
 * back only when the host calls `SaveChanges`. Editor Leave and CheckedChanged handlers write
 * values straight into the focused `PropertyInfo`, then refresh the grid and its footer. The host
 * checks the list with `ValidatePrimaryAttributesScoreInput` and `ValidateTotalScore`. The toolbar
 * menu runs `AutoRecalcScores` to redistribute scores so that enabled attributes total 100.
 */
namespace BrivoRia.Hierarchy.Definitions
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	using BrivoRia.Core.Entities;
	using BrivoRia.BusinessLayer.Services;

	using DevExpress.Utils.Drawing;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;

	using CheckEdit = DevExpress.XtraEditors.CheckEdit;
	using ColumnView = DevExpress.XtraGrid.Views.Base.ColumnView;
	using CustomDrawEventArgs = DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs;
	using ImageComboBoxItem = DevExpress.XtraEditors.Controls.ImageComboBoxItem;
	using RowCellCustomDrawEventArgs = DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs;

	public partial class EditDefinitionControlStandardization : UserControl
	{
		/// <summary>
		/// Absolute tolerance for treating a double as zero, or as equal to 100, in score checks.
		/// </summary>
		private const double DoubleTolerance = 0.000001;
		private double _oldScore;
		/// <summary>
		/// Shown by the custom footer of the Primary column; it is recounted on load and whenever a
		/// primary flag changes.
		/// </summary>
		private int _primaryAttributesCount;
		private List<PropertyInfo> _properties = new List<PropertyInfo>();

		/// <summary>
		/// Set on a mouse press over the grid, so that a MouseUp opens the attribute dialog only
		/// when the press also happened there.
		/// </summary>
		private bool _isKeyDown;

		public event EventHandler OnReloadData;

		public EditDefinitionControlStandardization()
		{
			InitializeComponent();
		}

		public Guid DefinitionId { get; set; }

		/// <summary>
		/// Sums the non-null scores of all properties. A null or empty list reports 100, so
		/// `ValidateTotalScore` passes when there is nothing to score.
		/// </summary>
		public double TotalScore
		{
			get
			{
				double result = 0;
				if (_properties == null || _properties.Count == 0)
				{
					return 100;
				}
				foreach (PropertyInfo item in _properties)
				{
					if (item.Score != null)
					{
						result += (double)item.Score;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// The getter reads back from the grid, while the setter also keeps `_properties` pointing
		/// at the same list for the save, validation and recalculation code.
		/// </summary>
		public List<PropertyInfo> DataSource
		{
			get { return PropertiesGridControl.DataSource as List<PropertyInfo>; }
			set
			{
				_properties = value;
				PropertiesGridControl.DataSource = value;
			}
		}

		private void EditDefinitionControl_Load(object sender, EventArgs e)
		{
			PropertiesGridView.BestFitColumns();
			// Counts primary rows once after binding, so the footer shows the right number before
			// any checkbox is toggled.
			_primaryAttributesCount = _properties != null
				? _properties.Where(p => p.IsPrimary).Count()
				: 0;

			PropertiesGridView.InvalidateFooter();
			ImageColumn.Width = 22;
		}

		/// <summary>
		/// Raised with null event args; subscribers must not dereference `e`.
		/// </summary>
		public void DoOnReloadData()
		{
			if (OnReloadData != null)
			{
				OnReloadData(this, null);
			}
		}

		public void ReloadData()
		{
			// With an empty `DefinitionId` the current list stays untouched.
			if (this.DefinitionId != Guid.Empty)
			{
				using (var service = ServiceFactory.CreateDefinitionService(true))
				{
					_properties = service.GetPropertyListForDefinition(this.DefinitionId);
					PropertiesGridControl.DataSource = _properties;
				}
			}
		}

		/// <summary>
		/// Hides `Control.Refresh`; only calls made through this type's own reference reach the
		/// grid data refresh.
		/// </summary>
		public new void Refresh()
		{
			PropertiesGridView.RefreshData();
		}

		private void PropertiesGridControl_MouseDown(object sender, MouseEventArgs e)
		{
			if (PropertiesGridView.CalcHitInfo(e.Location) != null)
			{
				_isKeyDown = true;
			}
		}

		private bool rulesDisabledStateUpdateProcessStarted;

		private void PropertiesGridControl_MouseUp(object sender, MouseEventArgs e)
		{
			GridHitInfo hitInfo = PropertiesGridView.CalcHitInfo(e.Location);
			if (hitInfo != null)
			{
				// A click on an Attribute Name cell opens the attribute dialog. Only an OK result
				// asks the host to reload through `OnReloadData`.
				if (hitInfo.InRowCell && _isKeyDown)
				{
					var propertyInfo = (PropertyInfo)PropertiesGridView.GetRow(hitInfo.RowHandle);
					if (hitInfo.Column == AttributeNameColumn)
					{

						using (var dialog = new EditAttributeDialog())
						{
							dialog.DefinitionId = propertyInfo.DefinitionId;
							dialog.PropertyId = propertyInfo.PropertyId;
							dialog.PropertyName = propertyInfo.Name;
							if (dialog.ShowDialog() != DialogResult.OK)
							{
								return;
							}

							rulesDisabledStateUpdateProcessStarted = dialog.RulesDisabledStateUpdateProcessStarted;

							DoOnReloadData();
						}
					}
				}
			}
			_isKeyDown = false;
		}

		public void SaveChanges()
		{
			if (_properties != null)
			{
				using (var service = ServiceFactory.CreateDefinitionService(true))
				{
					service.UpdatePropertiesForStandardization(_properties);
				}
			}
		}

		private void AttributeScoreTextEdit_Leave(object sender, EventArgs e)
		{
			var property = PropertiesGridView.GetFocusedRow() as PropertyInfo;
			if (property != null)
			{
				var textEdit = sender as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null)
				{
					double score = 0;
					// Unparsable text leaves the stored score unchanged. Negative input is clamped
					// to 0 and written back into the editor.
					if (double.TryParse(textEdit.Text, out score))
					{
						if (score < 0)
						{
							score = 0;
							textEdit.Text = score.ToString();
						}
						property.Score = score;
						PropertiesGridView.RefreshData();
						PropertiesGridView.InvalidateFooter();
					}
				}
			}
		}

		private void AttributeScoreTextEdit_Enter(object sender, EventArgs e)
		{
			var property = PropertiesGridView.GetFocusedRow() as PropertyInfo;
			if (property != null)
			{
				_oldScore = property.Score ?? default(double);
			}
		}

		private void PropertiesGridView_CustomDrawFooterCell(object sender, DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs e)
		{
			if (e.Column.FieldName == IsRequiredColumn.FieldName)
			{
				e.Info.DisplayText = string.Format(@"Primary = {0}", _primaryAttributesCount);
			}
		}

		private void IsRequiredCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			var property = PropertiesGridView.GetFocusedRow() as PropertyInfo;
			if (property != null)
			{
				// Toggles the bound flag by hand from its current value rather than reading the
				// editor. A row that becomes primary has its ignore-empty flag cleared, because
				// primary attributes may not ignore empty values.
				property.IsPrimary = !property.IsPrimary;
				if (property.IsPrimary)
				{
					property.IsIgnoreEmptyValue = false;
				}
				PropertiesGridView.RefreshData();
				_primaryAttributesCount = _properties.Where(p => p.IsPrimary).Count();
				PropertiesGridView.InvalidateFooter();
			}
		}
		/// <summary>
		/// Fails as soon as any primary attribute has a null or near-zero score. These are the same
		/// rows that `PropertiesGridView_CustomDrawCell` paints light coral.
		/// </summary>
		public bool ValidatePrimaryAttributesScoreInput()
		{
			var result = true;
			if (_properties == null)
			{
				return true;
			}

			foreach (var item in _properties)
			{
				if (item.IsPrimary && Math.Abs((item.Score ?? default(double))) < DoubleTolerance)
				{
					result = false;
					break;
				}
			}
			return result;
		}

		public bool ValidateTotalScore()
		{
			// Accepts a total of 100 or of 0 within tolerance. For example, scores 40 and 60 pass,
			// and so do scores that are all zero.
			return Math.Abs(TotalScore - 100) < DoubleTolerance || Math.Abs(TotalScore) < DoubleTolerance;
		}

		private void PropertiesGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.Column.Name == ScoreColumn.Name)
			{
				var property = PropertiesGridView.GetRow(e.RowHandle) as PropertyInfo;
				if (property != null)
				{
					if (property.IsPrimary)
					{
						if (Math.Abs((property.Score ?? default(double))) < DoubleTolerance)
						{
							e.Appearance.BackColor = Color.LightCoral;
						}
						else
						{
							e.Appearance.BackColor = Color.White;
						}
					}
				}
			}
			else if (e.Column.Name == ImageColumn.Name)
			{
				var property = PropertiesGridView.GetRow(e.RowHandle) as PropertyInfo;
				if (property != null)
				{
					int index = property.GetImageIndex();
					var image = Images.Images[index];

					e.Graphics.DrawImage(image, e.Bounds.X, e.Bounds.Y, image.Width, image.Height);
					e.Handled = true;
				}
			}
		}

		private void AttributeTresholdTextEdit_Leave(object sender, EventArgs e)
		{
			var property = PropertiesGridView.GetFocusedRow() as PropertyInfo;
			if (property != null)
			{
				var textEdit = sender as DevExpress.XtraEditors.TextEdit;
				if (textEdit != null)
				{
					double score = 0;
					if (double.TryParse(textEdit.Text, out score))
					{
						// Threshold is clamped to the 0–100 range; for example, 150 becomes 100
						// and -5 becomes 0.
						if (score < 0)
						{
							score = 0;
							textEdit.Text = score.ToString();
						}
						else if (score > 100)
						{
							score = 100;
							textEdit.Text = score.ToString();
						}
						property.Treshold = score;
						PropertiesGridView.RefreshData();
						PropertiesGridView.InvalidateFooter();
					}
				}
			}
		}
		private void PropertiesGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var property = PropertiesGridView.GetFocusedRow() as PropertyInfo;
			if (property != null)
			{
				// Disabled rows cannot be edited in any column.
				if (property.IsDisabled)
				{
					e.Cancel = true;
				}
			}
		}
		public static void AutoRecalcScores(List<PropertyInfo> properties)
		{
			AutoRecalcScores(properties, null, false, false);
		}
		/// <summary>
		/// Disabled attributes are first forced to score 0 and excluded. When
		/// `keepSelectedAttributeScore` is set, the focused row keeps its score and the rest share
		/// 100 minus that score. In zero-fill mode, zero-score rows split the remainder in equal
		/// parts truncated to two decimals, and the last row takes what is left. For example, 3
		/// zeros with a remainder of 100 get 33.33, 33.33 and 33.34. If the existing scores already
		/// exceed the target, nothing changes.
		/// </summary>
		private static void AutoRecalcScores(
			List<PropertyInfo> properties,
			PropertyInfo currentProperty,
			bool changeZeroScoreAttributes,
			bool keepSelectedAttributeScore)
		{
			double koef = 1;
			var zeroScoreProperties = new List<PropertyInfo>();
			double scoreSum = 0;
			short zeroScoreCount = 0;
			double equalPart = 0;
			double currentScore = 0;
			PropertyInfo twinkleProperty = keepSelectedAttributeScore ? currentProperty : null;
			currentScore = twinkleProperty != null
				? twinkleProperty.Score ?? default(double)
				: default(double);

			foreach (var item in properties)
			{
				if (item.IsDisabled)
				{
					item.Score = 0;
					continue;
				}
				if (item != twinkleProperty)
				{
					scoreSum = scoreSum + (item.Score ?? default(double));
					if (Math.Abs((item.Score ?? default(double))) < DoubleTolerance)
					{
						zeroScoreCount++;
						zeroScoreProperties.Add(item);
					}
				}
			}

			if (changeZeroScoreAttributes && zeroScoreCount > 0)
			{
				equalPart = Math.Truncate(100 * (100 - currentScore - scoreSum) / zeroScoreCount) * 0.01;
				if (equalPart < 0)
				{
					return;
				}
				else
				{
					for (short i = 0; i < zeroScoreCount - 1; i++)
					{
						zeroScoreProperties[i].Score = equalPart;
						scoreSum += equalPart;
					}
					zeroScoreProperties[zeroScoreCount - 1].Score = 100 - currentScore - scoreSum;
				}
			}
			else
			{
				// Proportional mode: nothing is scaled when every counted score is zero, which
				// also avoids a division by zero.
				if (Math.Abs(scoreSum) < DoubleTolerance)
				{
					return;
				}

				// Each counted score is multiplied by `koef` and rounded to two decimals. The
				// `max` row then absorbs the rounding difference, so the sum comes out exactly at
				// the target. For example, 20 and 30 scale to 40 and 60.
				koef = (100 - currentScore) / scoreSum;
				var max = properties
					.Where(p => p != twinkleProperty)
					.FirstOrDefault();
				var newScoreSum = 0d;
				foreach (var item in properties)
				{
					if (item != twinkleProperty)
					{
						if (item.Score > max.Score)
						{
							max = item;
						}
						item.Score = Math.Round((item.Score ?? 0) * koef, 2);
						newScoreSum += (item.Score ?? default(double));
					}
				}
				newScoreSum = newScoreSum - (max.Score ?? default(double));
				max.Score = 100 - currentScore - newScoreSum;
			}
		}

		private void AutoRecalcScores(bool changeZeroScoreAttributes, bool keepSelectedAttributeScore)
		{
			if (_properties != null)
			{
				// With no focused row, the selected-score variants behave like the plain ones,
				// since `currentScore` stays 0.
				var currentProperty = PropertiesGridView.GetFocusedRow() as PropertyInfo;
				AutoRecalcScores(_properties, currentProperty, changeZeroScoreAttributes, keepSelectedAttributeScore);
				PropertiesGridView.RefreshData();
				PropertiesGridView.InvalidateFooter();
			}
		}

		private void autoRecalcBetweenAttrWithScoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AutoRecalcScores(false, false);
		}

		private void autoRecalcBetweenAttrWithoutScoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AutoRecalcScores(true, false);
		}

		private void autoRecalcBetweenAttrWithScoreExceptSelectedAttrToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AutoRecalcScores(false, true);
		}

		private void autoRecalcBetweenAttrWithoutScoreExceptSelectedAttrToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AutoRecalcScores(true, true);
		}

		private void IsIgnoreEmptyValueCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			var property = PropertiesGridView.GetFocusedRow() as PropertyInfo;
			if (property != null)
			{
				// A primary row cannot ignore empty values, so the checkbox is forced back off.
				// Other rows toggle the flag from its current value.
				if (property.IsPrimary)
				{
					property.IsIgnoreEmptyValue = false;
					var checkEdit = sender as DevExpress.XtraEditors.CheckEdit;
					if (checkEdit != null)
					{
						checkEdit.Checked = false;
					}
				}
				else
				{
					property.IsIgnoreEmptyValue = !property.IsIgnoreEmptyValue;
				}
				PropertiesGridView.RefreshData();
				PropertiesGridView.InvalidateFooter();
			}
		}

		///<summary> 
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
