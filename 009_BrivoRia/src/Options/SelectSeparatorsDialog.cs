/*
 * A dialog for choosing word-separator characters with two linked editors. A group selector is
 * always visible, and a per-symbol panel appears when the More/Less button widens the form. Each
 * editor's OnChanged handler copies its string into SeparatorsString and the other editor, keeping
 * both in step. The property setter writes through the group control, so it works before Load
 * attaches the handlers.
 */
using System;
using System.Windows.Forms;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Options
{
	public class SelectSeparatorsDialog : BaseDialog
	{
		private bool moreSymbols;
		private string separatorsString;
		private System.ComponentModel.IContainer components;
		private SelectSeparatorsControl SelectSeparatorsControl;
		private GroupControl grSeparator;
		private SelectGroupaOfSeparatorsControl SelectGroupaOfSeparators;
		private SimpleButton MoreSymbolsButton;

		public string SeparatorsString
		{
			get => this.separatorsString;

			set
			{
				SelectGroupaOfSeparators.SeparatorsString = value;
				SelectGroupaOfSeparators.Refresh();
				// The stored value is read back from the group control after Refresh, not taken
				// from the incoming value.
				separatorsString = SelectGroupaOfSeparators.SeparatorsString;
			}
		}

		public SelectSeparatorsDialog()
		{
			InitializeComponent();
		}

		private void ShowSymbolPanel()
		{
			if (this.moreSymbols)
			{
				// Setting SeparatorsString from outside never reaches this panel, so it is
				// reloaded each time it opens.
				this.SelectSeparatorsControl.SeparatorsString = SeparatorsString;
				this.SelectSeparatorsControl.Visible = true;
				this.Width = 570;
				this.MoreSymbolsButton.Text = "<< Less symbols";
			}
			else
			{
				this.SelectSeparatorsControl.Visible = false;
				this.Width = 270;
				this.MoreSymbolsButton.Text = "More symbols >>";
			}
		}

		private void MoreSymbolsButton_Click(object sender, System.EventArgs e)
		{
			// The first click turns false into true, expanding the panel.
			this.moreSymbols = !this.moreSymbols;
			ShowSymbolPanel();
		}

		private void SelectSeparatorsDialog_Load(object sender, System.EventArgs e)
		{
			SelectGroupaOfSeparators.OnChanged += new EventHandler(this.SelectGroupaOfSeparators_OnChanged);
			this.SelectSeparatorsControl.OnChanged += new EventHandler(this.SelectSeparatorsControl_OnChanged);
			// This applies the initial collapsed layout, because moreSymbols starts false.
			ShowSymbolPanel();
		}

		private void SelectGroupaOfSeparators_OnChanged(object sender, System.EventArgs e)
		{
			this.SeparatorsString = SelectGroupaOfSeparators.SeparatorsString;
			this.SelectSeparatorsControl.SeparatorsString = SeparatorsString;
		}

		private void SelectSeparatorsControl_OnChanged(object sender, System.EventArgs e)
		{
			this.SeparatorsString = this.SelectSeparatorsControl.SeparatorsString;
			SelectGroupaOfSeparators.SeparatorsString = SeparatorsString;
			SelectGroupaOfSeparators.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// This stays null unless components were added to the container.
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SelectSeparatorsControl = new SelectSeparatorsControl();
			this.grSeparator = new DevExpress.XtraEditors.GroupControl();
			this.SelectGroupaOfSeparators = new SelectGroupaOfSeparatorsControl();
			this.MoreSymbolsButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grSeparator)).BeginInit();
			this.grSeparator.SuspendLayout();
			this.SuspendLayout();
			// 
			// OkButton
			// 
			this.OkButton.Location = new System.Drawing.Point(100, 211);
			// 
			// CancelButton
			// 
			this.CancelButton.Location = new System.Drawing.Point(174, 211);
			// 
			// SelectSeparatorsControl
			// 
			this.SelectSeparatorsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SelectSeparatorsControl.Location = new System.Drawing.Point(-47, 2);
			this.SelectSeparatorsControl.Name = "SelectSeparatorsControl";
			this.SelectSeparatorsControl.SeparatorsString = " ";
			this.SelectSeparatorsControl.Size = new System.Drawing.Size(300, 200);
			this.SelectSeparatorsControl.TabIndex = 2;
			// 
			// grSeparator
			// 
			this.grSeparator.Controls.Add(this.SelectGroupaOfSeparators);
			this.grSeparator.Location = new System.Drawing.Point(2, 4);
			this.grSeparator.Name = "grSeparator";
			this.grSeparator.Size = new System.Drawing.Size(249, 172);
			this.grSeparator.TabIndex = 6;
			this.grSeparator.Text = "Word separator";
			// 
			// SelectGroupaOfSeparators
			// 
			this.SelectGroupaOfSeparators.Location = new System.Drawing.Point(5, 22);
			this.SelectGroupaOfSeparators.Name = "SelectGroupaOfSeparators";
			this.SelectGroupaOfSeparators.SeparatorsString = " ";
			this.SelectGroupaOfSeparators.Size = new System.Drawing.Size(235, 148);
			this.SelectGroupaOfSeparators.TabIndex = 4;
			// 
			// MoreSymbolsButton
			// 
			this.MoreSymbolsButton.Location = new System.Drawing.Point(2, 181);
			this.MoreSymbolsButton.Name = "MoreSymbolsButton";
			this.MoreSymbolsButton.Size = new System.Drawing.Size(249, 21);
			this.MoreSymbolsButton.TabIndex = 7;
			this.MoreSymbolsButton.Text = "More symbols >>";
			this.MoreSymbolsButton.Click += new System.EventHandler(this.MoreSymbolsButton_Click);
			// 
			// SelectSeparatorsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(254, 246);
			this.Controls.Add(this.MoreSymbolsButton);
			this.Controls.Add(this.grSeparator);
			this.Controls.Add(this.SelectSeparatorsControl);
			this.Name = "SelectSeparatorsDialog";
			this.Text = "SelectSeparatorsDialog";
			this.Load += new System.EventHandler(this.SelectSeparatorsDialog_Load);
			this.Controls.SetChildIndex(this.OkButton, 0);
			this.Controls.SetChildIndex(this.CancelButton, 0);
			this.Controls.SetChildIndex(this.SelectSeparatorsControl, 0);
			this.Controls.SetChildIndex(this.grSeparator, 0);
			this.Controls.SetChildIndex(this.MoreSymbolsButton, 0);
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grSeparator)).EndInit();
			this.grSeparator.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
