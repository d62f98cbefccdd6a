/*
 * A DevExpress dialog where the user picks one compression type (Auto, DeleteVowels or Acronym)
 * per column of a DataTable, sets a letter count for Auto, and sees a live preview. Callers set
 * DataSource, Columns, CompressingColumns and CountLettersForColumns, and the dialog edits the two
 * dictionaries in place. DataSource must be set before Load, because Load calls Compress.
 * Selecting columns loads their shared settings into the check boxes. Changing a check box or the
 * spin value writes to the dictionaries and then calls Compress, which rebinds the grid to a
 * freshly compressed copy of the source table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using BrivoRia.Compressor;
using BrivoRia.Dialogs;

using DevExpress.XtraEditors;

using CheckState = System.Windows.Forms.CheckState;

namespace BrivoRia.Output
{
	public class EditCompressionDialog : BaseDialog
	{
		/// <summary>
		/// Links each type to its check box, so boxes can be ticked by type and CheckStateChanged
		/// can look up the type from its sender.
		/// </summary>
		private readonly Dictionary<CompressTypes, CheckEdit> checkControls;
		/// <summary>
		/// True while code sets check states itself, so CheckStateChanged ignores those changes.
		/// </summary>
		private bool isBreak;

		public EditCompressionDialog()
		{
			InitializeComponent();

			checkControls = new Dictionary<CompressTypes, CheckEdit>
				{
				    { CompressTypes.Auto, AutoCheckEdit },
				    { CompressTypes.DeleteVowels, DeleteVowelsCheckEdit },
				    { CompressTypes.Acronym, AcronymCheckEdit }
				};

			CountLettersSpinEdit.Value = DMController.Storage.Options.CountLetters;

			// No column is selected yet, so the compressor boxes start disabled.
			DisableAll();
		}

		#region Props

		/// <summary>
		/// Maps a column name to its chosen type; Compress compresses only these columns.
		/// </summary>
		public Dictionary<string, CompressTypes> CompressingColumns
		{
			get;
			set;
		}

		/// <summary>
		/// Columns missing here fall back to the spin value in Compress.
		/// </summary>
		public Dictionary<string, int> CountLettersForColumns
		{
			get;
			set;
		}

		DataTable dataSource;
		/// <summary>
		/// Null is ignored. The stored table is only read, since Compress always works on a copy.
		/// </summary>
		public DataTable DataSource
		{
			set
			{
				if(value != null)
				{
					GridControl.DataSource = value;
					dataSource = value;
					data = value.Copy();
				}
			}
		}

		public List<string> Columns
		{
			set
			{
				if(value != null)
				{
					ColumnsList.Items.Clear();
					ColumnsList.Items.AddRange(value.ToArray());
				}
			}
		}

		#endregion

		/// <summary>
		/// Loads the selection's shared settings into the boxes. Unchecking everything first means
		/// the spin reset below writes nothing, because the spin handler acts only while Auto is
		/// checked.
		/// </summary>
		private void ColumnsList_SelectedValueChanged(object sender, EventArgs e)
		{
			EnableAll();

			UnCheckedAll(null);

			CountLettersSpinEdit.Value = DMController.Storage.Options.CountLetters;

			// Set again here because UnCheckedAll leaves isBreak false.
			isBreak = true;

			var compressTypes = ColumnsList.SelectedItems.Cast<string>().Where(item => CompressingColumns.ContainsKey(item)).Select(item => CompressingColumns[item]).ToList();
			var countLetters = ColumnsList.SelectedItems.Cast<string>().Where(item => CountLettersForColumns.ContainsKey(item)).Select(item => CountLettersForColumns[item]).ToList();

			// Example: A=Auto and B=Auto gives Checked. A=Auto and B=Acronym marks both boxes
			// Indeterminate. A=Auto with B unmapped marks Auto Indeterminate.
			var isCheck = compressTypes.Count == ColumnsList.SelectedItems.Count && CompareItems(compressTypes);

			foreach(var compressType in compressTypes)
			{
				checkControls[compressType].CheckState = isCheck ? CheckState.Checked : CheckState.Indeterminate;

				if(isCheck && compressType == CompressTypes.Auto && CompareItems(countLetters) && countLetters.Count == ColumnsList.SelectedItems.Count)
				{
					// All counts are equal at this point, so the first selected item's count
					// stands for all of them.
					CountLettersSpinEdit.Value = CountLettersForColumns[ColumnsList.SelectedItem.ToString()];
				}
			}

			isBreak = false;
		}

		/// <summary>
		/// Sorts the caller's list in place, then compares neighbours by ToString. Returns true for
		/// zero or one item.
		/// </summary>
		private static bool CompareItems<T>(List<T> types)
		{
			types.Sort();
			for(var i = 1; i < types.Count; i++)
			{
				if(types[i - 1].ToString() != types[i].ToString()) return false;
			}
			return true;
		}

		private const string SelectText = "Select All";
		private const string UnSelectText = "UnSelect All";
		/// <summary>
		/// While all columns are selected, the list is locked so the selection cannot change
		/// underneath.
		/// </summary>
		private void SelectAllButton_CheckedChanged(object sender, EventArgs e)
		{
			if(SelectAllButton.Checked)
			{
				ColumnsList.Enabled = false;
				ColumnsList.SelectAll();
				SelectAllButton.Text = UnSelectText;

				EnableAll();
			}
			else
			{
				ColumnsList.Enabled = true;
				ColumnsList.UnSelectAll();
				SelectAllButton.Text = SelectText;

				DisableAll();
			}
		}

		private void DisableAll()
		{
			foreach(var control in checkControls.Where(control => control.Value.Enabled))
			{
				control.Value.Enabled = false;
			}

			// The spin follows Auto.Checked, so it stays enabled if Auto is still ticked.
			CountLettersSpinEdit.Enabled = CountLettersLabel.Enabled = AutoCheckEdit.Checked;
		}

		private void EnableAll()
		{
			foreach(var control in checkControls.Where(control => !control.Value.Enabled))
			{
				control.Value.Enabled = true;
			}
		}

		/// <summary>
		/// A null argument clears every box; otherwise every box except the one given is cleared,
		/// which keeps the types mutually exclusive.
		/// </summary>
		private void UnCheckedAll(CheckEdit checkControl)
		{
			isBreak = true;
			foreach(var control in checkControl == null ? checkControls.Where(control => control.Value.CheckState != CheckState.Unchecked) : checkControls.Where(control => control.Value != checkControl && control.Value.CheckState != CheckState.Unchecked))
			{
				control.Value.CheckState = CheckState.Unchecked;
			}
			isBreak = false;
		}

		private void AutoCheckEdit_CheckedChanged(object sender, EventArgs e)
		{
			// Indeterminate does not count, so a mixed selection cannot change the count.
			CountLettersSpinEdit.Enabled = CountLettersLabel.Enabled = AutoCheckEdit.CheckState == CheckState.Checked;
		}

		DataTable data;
		private void Compress()
		{
			// Copying from the original each time keeps compression from being applied on top of
			// an earlier result.
			data = dataSource.Copy();

			foreach(var compress in CompressingColumns)
			{
				foreach(DataRow row in data.Rows)
				{
					row[compress.Key] = StringCompressor.CompressString(compress.Value, row[compress.Key].ToString(), DMController.Storage.Options.IsMultifunctionSelect,
																		CountLettersForColumns.ContainsKey(compress.Key) ? CountLettersForColumns[compress.Key] : (int)CountLettersSpinEdit.Value, DMController.Storage.Options.CountFirstLetters);
				}
			}

			GridControl.DataSource = data;
		}

		/// <summary>
		/// This handler is shared by all three boxes.
		/// </summary>
		private void CheckStateChanged(object sender, EventArgs e)
		{
			var currentCompress = sender as CheckEdit;
			if(currentCompress == null || isBreak) return;

			UnCheckedAll(currentCompress);

			switch(currentCompress.CheckState)
			{
				case CheckState.Checked:
				{
					foreach(string selectedItem in ColumnsList.SelectedItems)
					{
						var key = checkControls.Where(control => control.Value == currentCompress).First().Key;
						if(CompressingColumns.ContainsKey(selectedItem))
						{
							CompressingColumns[selectedItem] = key;
						}
						else
						{
							CompressingColumns.Add(selectedItem, key);
						}
					}
					break;
				}
				// Removing both entries returns these columns to their original text in the
				// preview.
				case CheckState.Unchecked:
				{
					foreach(var selectedItem in ColumnsList.SelectedItems.Cast<string>().Where(selectedItem => CompressingColumns.ContainsKey(selectedItem)))
					{
						CompressingColumns.Remove(selectedItem);
					}

					foreach(var selectedItem in ColumnsList.SelectedItems.Cast<string>().Where(selectedItem => CountLettersForColumns.ContainsKey(selectedItem)))
					{
						CountLettersForColumns.Remove(selectedItem);
					}

					break;
				}
				case CheckState.Indeterminate:
				{
					// Forcing Unchecked re-enters this handler, which then clears the mappings in
					// the Unchecked branch.
					currentCompress.CheckState = CheckState.Unchecked;
					break;
				}
			}

			Compress();
		}

		private void CountLettersSpinEdit_EditValueChanged(object sender, EventArgs e)
		{
			// The count is stored for every selected column, but only while Auto is fully checked.
			if(AutoCheckEdit.CheckState == CheckState.Checked)
			{
				foreach(string selectedItem in ColumnsList.SelectedItems)
				{
					if(CountLettersForColumns.ContainsKey(selectedItem))
					{
						CountLettersForColumns[selectedItem] = (int)CountLettersSpinEdit.Value;
					}
					else
					{
						CountLettersForColumns.Add(selectedItem, (int)CountLettersSpinEdit.Value);
					}
				}

				Compress();
			}
		}

		private void EditCompressionDialog_Load(object sender, EventArgs e)
		{
			Compress();
		}

		#region Designer

		private System.ComponentModel.IContainer components;
		private ListBoxControl ColumnsList;
		private GroupControl groupControl1;
		private GroupControl GroupCheckItemsControl;
		private GroupControl groupControl3;
		private DevExpress.XtraGrid.GridControl GridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private SplitContainerControl splitContainerControl1;
		private SplitContainerControl splitContainerControl2;
		private CheckButton SelectAllButton;
		private CheckEdit AcronymCheckEdit;
		private CheckEdit DeleteVowelsCheckEdit;
		private CheckEdit AutoCheckEdit;
		private LabelControl CountLettersLabel;
		private SpinEdit CountLettersSpinEdit;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ColumnsList = new ListBoxControl();
			this.groupControl1 = new GroupControl();
			this.SelectAllButton = new CheckButton();
			this.GroupCheckItemsControl = new GroupControl();
			this.CountLettersLabel = new LabelControl();
			this.CountLettersSpinEdit = new SpinEdit();
			this.AcronymCheckEdit = new CheckEdit();
			this.DeleteVowelsCheckEdit = new CheckEdit();
			this.AutoCheckEdit = new CheckEdit();
			this.groupControl3 = new GroupControl();
			this.GridControl = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.splitContainerControl1 = new SplitContainerControl();
			this.splitContainerControl2 = new SplitContainerControl();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GroupCheckItemsControl)).BeginInit();
			this.GroupCheckItemsControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CountLettersSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AcronymCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DeleteVowelsCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AutoCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
			this.splitContainerControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(520, 382);
			// 
			// CancelButton
			// 
			this.CancelButton.Location = new System.Drawing.Point(594, 382);
			// 
			// ColumnsList
			// 
			this.ColumnsList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.ColumnsList.Location = new System.Drawing.Point(2, 47);
			this.ColumnsList.Name = "ColumnsList";
			this.ColumnsList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.ColumnsList.Size = new System.Drawing.Size(366, 109);
			this.ColumnsList.TabIndex = 3;
			this.ColumnsList.SelectedValueChanged += new EventHandler(this.ColumnsList_SelectedValueChanged);
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.SelectAllButton);
			this.groupControl1.Controls.Add(this.ColumnsList);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Location = new System.Drawing.Point(0, 0);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(370, 158);
			this.groupControl1.TabIndex = 4;
			this.groupControl1.Text = "Columns";
			// 
			// SelectAllButton
			// 
			this.SelectAllButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.SelectAllButton.Location = new System.Drawing.Point(2, 22);
			this.SelectAllButton.Name = "SelectAllButton";
			this.SelectAllButton.Size = new System.Drawing.Size(366, 23);
			this.SelectAllButton.TabIndex = 5;
			this.SelectAllButton.Text = SelectText;
			this.SelectAllButton.CheckedChanged += new EventHandler(this.SelectAllButton_CheckedChanged);
			// 
			// GroupCheckItemsControl
			// 
			this.GroupCheckItemsControl.Controls.Add(this.CountLettersLabel);
			this.GroupCheckItemsControl.Controls.Add(this.CountLettersSpinEdit);
			this.GroupCheckItemsControl.Controls.Add(this.AcronymCheckEdit);
			this.GroupCheckItemsControl.Controls.Add(this.DeleteVowelsCheckEdit);
			this.GroupCheckItemsControl.Controls.Add(this.AutoCheckEdit);
			this.GroupCheckItemsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GroupCheckItemsControl.Location = new System.Drawing.Point(0, 0);
			this.GroupCheckItemsControl.Name = "GroupCheckItemsControl";
			this.GroupCheckItemsControl.Size = new System.Drawing.Size(298, 158);
			this.GroupCheckItemsControl.TabIndex = 5;
			this.GroupCheckItemsControl.Text = "Compressors";
			// 
			// CountLettersLabel
			// 
			this.CountLettersLabel.Location = new System.Drawing.Point(101, 28);
			this.CountLettersLabel.Name = "CountLettersLabel";
			this.CountLettersLabel.Size = new System.Drawing.Size(66, 13);
			this.CountLettersLabel.TabIndex = 4;
			this.CountLettersLabel.Text = "Count Letters";
			// 
			// CountLettersSpinEdit
			// 
			this.CountLettersSpinEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.CountLettersSpinEdit.Location = new System.Drawing.Point(173, 26);
			this.CountLettersSpinEdit.Name = "CountLettersSpinEdit";
			this.CountLettersSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			this.CountLettersSpinEdit.Properties.DisplayFormat.FormatString = "N0";
			this.CountLettersSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.CountLettersSpinEdit.Properties.EditFormat.FormatString = "N0";
			this.CountLettersSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.CountLettersSpinEdit.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
			this.CountLettersSpinEdit.Properties.ValidateOnEnterKey = true;
			this.CountLettersSpinEdit.Size = new System.Drawing.Size(64, 20);
			this.CountLettersSpinEdit.TabIndex = 3;
			this.CountLettersSpinEdit.EditValueChanged += new EventHandler(this.CountLettersSpinEdit_EditValueChanged);
			// 
			// AcronymCheckEdit
			// 
			this.AcronymCheckEdit.Location = new System.Drawing.Point(6, 76);
			this.AcronymCheckEdit.Name = "AcronymCheckEdit";
			this.AcronymCheckEdit.Properties.AllowGrayed = true;
			this.AcronymCheckEdit.Properties.Caption = "Acronym";
			this.AcronymCheckEdit.Size = new System.Drawing.Size(75, 19);
			this.AcronymCheckEdit.TabIndex = 2;
			this.AcronymCheckEdit.Tag = "Acronym";
			this.AcronymCheckEdit.CheckStateChanged += new EventHandler(this.CheckStateChanged);
			// 
			// DeleteVowelsCheckEdit
			// 
			this.DeleteVowelsCheckEdit.Location = new System.Drawing.Point(6, 51);
			this.DeleteVowelsCheckEdit.Name = "DeleteVowelsCheckEdit";
			this.DeleteVowelsCheckEdit.Properties.AllowGrayed = true;
			this.DeleteVowelsCheckEdit.Properties.Caption = "Delete Vowels";
			this.DeleteVowelsCheckEdit.Size = new System.Drawing.Size(95, 19);
			this.DeleteVowelsCheckEdit.TabIndex = 1;
			this.DeleteVowelsCheckEdit.Tag = "DeleteVowels";
			this.DeleteVowelsCheckEdit.CheckStateChanged += new EventHandler(this.CheckStateChanged);
			// 
			// AutoCheckEdit
			// 
			this.AutoCheckEdit.Location = new System.Drawing.Point(6, 26);
			this.AutoCheckEdit.Name = "AutoCheckEdit";
			this.AutoCheckEdit.Properties.AllowGrayed = true;
			this.AutoCheckEdit.Properties.Caption = "Auto";
			this.AutoCheckEdit.Size = new System.Drawing.Size(75, 19);
			this.AutoCheckEdit.TabIndex = 0;
			this.AutoCheckEdit.Tag = "Auto";
			this.AutoCheckEdit.CheckedChanged += new EventHandler(this.AutoCheckEdit_CheckedChanged);
			this.AutoCheckEdit.CheckStateChanged += new EventHandler(this.CheckStateChanged);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.GridControl);
			this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl3.Location = new System.Drawing.Point(0, 0);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(674, 206);
			this.groupControl3.TabIndex = 6;
			this.groupControl3.Text = "Preview";
			// 
			// GridControl
			// 
			this.GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridControl.Location = new System.Drawing.Point(2, 22);
			this.GridControl.MainView = this.gridView1;
			this.GridControl.Name = "GridControl";
			this.GridControl.Size = new System.Drawing.Size(670, 182);
			this.GridControl.TabIndex = 0;
			this.GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.GridControl;
			this.gridView1.Name = "gridView1";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			this.splitContainerControl1.Panel2.Controls.Add(this.groupControl3);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(674, 370);
			this.splitContainerControl1.SplitterPosition = 158;
			this.splitContainerControl1.TabIndex = 7;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// splitContainerControl2
			// 
			this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl2.Name = "splitContainerControl2";
			this.splitContainerControl2.Panel1.Controls.Add(this.groupControl1);
			this.splitContainerControl2.Panel1.Text = "Panel1";
			this.splitContainerControl2.Panel2.Controls.Add(this.GroupCheckItemsControl);
			this.splitContainerControl2.Panel2.Text = "Panel2";
			this.splitContainerControl2.Size = new System.Drawing.Size(674, 158);
			this.splitContainerControl2.SplitterPosition = 370;
			this.splitContainerControl2.TabIndex = 0;
			this.splitContainerControl2.Text = "splitContainerControl2";
			// 
			// EditCompressionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(674, 417);
			this.Controls.Add(this.splitContainerControl1);
			this.Name = "EditCompressionDialog";
			this.Text = "Compression";
			this.Load += new EventHandler(this.EditCompressionDialog_Load);
			this.Controls.SetChildIndex(this.splitContainerControl1, 0);
			this.Controls.SetChildIndex(this.OkButton, 0);
			this.Controls.SetChildIndex(this.CancelButton, 0);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ColumnsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GroupCheckItemsControl)).EndInit();
			this.GroupCheckItemsControl.ResumeLayout(false);
			this.GroupCheckItemsControl.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.CountLettersSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AcronymCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DeleteVowelsCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AutoCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.GridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
			this.splitContainerControl2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
