/*
 * An options page that shows output, standardization, compression and formatting settings in
 * DevExpress editors and copies them back. Activate fills the editors from OutputSettings.Current
 * and DMController.Storage.Options, but only once and only while a project is open. Event handlers
 * keep dependent editors enabled or cleared as the user changes choices. IsValid flags empty
 * required fields. Save writes the values back, and only after a successful Activate. When the
 * compression settings change, Save also runs DMController.Compress.
 */
namespace BrivoRia.Options
{
	using System;
	using System.Windows.Forms;
	using BrivoRia.BusinessLayer;
	using BrivoRia.Core.Entities.Security;
	using BrivoRia.Core.Settings;
	using BrivoRia.Analysis;
	using System.Drawing;
	using DevExpress.Utils.Drawing.Helpers;
	using System.Threading;

	/// <summary>
	/// Each group box is its own nested LayoutControl, and all of them are placed inside
	/// OutputOptionsControlConvertedLayout, which fills the control.
	/// </summary>
	public class OutputOptionsControl : DevExpress.XtraEditors.XtraUserControl, IOptionsControl
	{
		/// <summary>
		/// Owns the ErrorProvider and the layout converters created with it, so the Dispose
		/// override releases them too.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.SpinEdit FirstLettersSpinEdit;
		private DevExpress.XtraEditors.SpinEdit CountLettersSpinEdit;
		private DevExpress.XtraEditors.RadioGroup CompressionRadioGroup;
		private DevExpress.XtraEditors.CheckEdit GenerateAttributeForColumnCheckBox;
		private DevExpress.XtraEditors.RadioGroup VocabularyWordRadioGroup;
		private DevExpress.XtraEditors.CheckEdit GenerateVocabularyWordsCheckBox;
		private DevExpress.XtraEditors.TextEdit SeparatorTextBox;
		private System.Windows.Forms.ErrorProvider ErrorProvider;
		/// <summary>
		/// A check box, not a text box. Its Checked value maps one-to-one to
		/// OutputSettings.Current.OneValuePerAttribute.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit OneValuePerAttributeTextBox;
		private DevExpress.XtraEditors.TextEdit DecimalFormatDelimeterTextBox;
		private DevExpress.XtraEditors.CheckEdit OverwriteLastStandardResultsCheckBox;
		private DevExpress.XtraEditors.CheckEdit GenerateDescriptionColumnCheckBox;
		private DevExpress.XtraEditors.SpinEdit AccurancySpinEdit;
		private DevExpress.XtraEditors.CheckEdit GenerateDetailedReportCheckBox;
		private DevExpress.XtraEditors.CheckEdit UseAttributeDefaultValueCheckBox;
		private DevExpress.XtraLayout.LayoutControl m_wordVariationsGroupConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.Converter.LayoutConverter wordVariationsLayoutConverter;
		private DevExpress.XtraLayout.LayoutControl m_standardizationGroupConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
		private DevExpress.XtraLayout.Converter.LayoutConverter standardizationLayoutConverter;
		private DevExpress.XtraLayout.LayoutControl m_autoCompressionGroupConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
		private DevExpress.XtraLayout.Converter.LayoutConverter autoCompressionLayoutConverter;
		private DevExpress.XtraLayout.LayoutControl panelControl1ConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
		private DevExpress.XtraLayout.Converter.LayoutConverter panelLayoutConverter;
		private DevExpress.XtraLayout.LayoutControl m_accuracyGroupConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem15;
		private DevExpress.XtraLayout.Converter.LayoutConverter accuracyLayoutConverter;
		private DevExpress.XtraEditors.RadioGroup FormatDelimiterRadioGroup;
		private DevExpress.XtraLayout.LayoutControl m_formattingGroupConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup8;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem18;
		private DevExpress.XtraLayout.Converter.LayoutConverter formattingLayoutConverter;
		private DevExpress.XtraLayout.LayoutControl OutputOptionsControlConvertedLayout;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup9;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem20;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem21;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem22;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem23;
		private DevExpress.XtraLayout.Converter.LayoutConverter overalLayoutConverter;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem17;
		private DevExpress.XtraEditors.CheckEdit DisplaySequentialTagCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
		private DevExpress.XtraEditors.CheckEdit m_stdDevAllowCustomizeCheckEdit;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem24;

		/// <summary>
		/// Disposes the component container before the base control when called from Dispose(true).
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every editor and layout is wrapped in BeginInit/SuspendLayout at the start and
		/// EndInit/ResumeLayout at the end, so property changes apply as one batch. Four event
		/// handlers are wired here: compression type, vocabulary words, decimal delimiter mode and
		/// attribute-per-column.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputOptionsControl));
			DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
			this.FirstLettersSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.m_autoCompressionGroupConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.CountLettersSpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.CompressionRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
			this.GenerateDescriptionColumnCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.m_standardizationGroupConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.DisplaySequentialTagCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.SeparatorTextBox = new DevExpress.XtraEditors.TextEdit();
			this.OverwriteLastStandardResultsCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.OneValuePerAttributeTextBox = new DevExpress.XtraEditors.CheckEdit();
			this.GenerateAttributeForColumnCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.m_wordVariationsGroupConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.VocabularyWordRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.GenerateVocabularyWordsCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
			this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.DecimalFormatDelimeterTextBox = new DevExpress.XtraEditors.TextEdit();
			this.m_formattingGroupConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.FormatDelimiterRadioGroup = new DevExpress.XtraEditors.RadioGroup();
			this.layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
			this.GenerateDetailedReportCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.m_stdDevAllowCustomizeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
			this.UseAttributeDefaultValueCheckBox = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem24 = new DevExpress.XtraLayout.LayoutControlItem();
			this.AccurancySpinEdit = new DevExpress.XtraEditors.SpinEdit();
			this.m_accuracyGroupConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
			this.wordVariationsLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.standardizationLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.autoCompressionLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.panelLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.accuracyLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.formattingLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.overalLayoutConverter = new DevExpress.XtraLayout.Converter.LayoutConverter(this.components);
			this.OutputOptionsControlConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
			this.layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem20 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem21 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem22 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem23 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.FirstLettersSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_autoCompressionGroupConvertedLayout)).BeginInit();
			this.m_autoCompressionGroupConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.CountLettersSpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CompressionRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateDescriptionColumnCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_standardizationGroupConvertedLayout)).BeginInit();
			this.m_standardizationGroupConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DisplaySequentialTagCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SeparatorTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OverwriteLastStandardResultsCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OneValuePerAttributeTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateAttributeForColumnCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_wordVariationsGroupConvertedLayout)).BeginInit();
			this.m_wordVariationsGroupConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.VocabularyWordRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateVocabularyWordsCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DecimalFormatDelimeterTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_formattingGroupConvertedLayout)).BeginInit();
			this.m_formattingGroupConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.FormatDelimiterRadioGroup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateDetailedReportCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1ConvertedLayout)).BeginInit();
			this.panelControl1ConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_stdDevAllowCustomizeCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UseAttributeDefaultValueCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AccurancySpinEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_accuracyGroupConvertedLayout)).BeginInit();
			this.m_accuracyGroupConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OutputOptionsControlConvertedLayout)).BeginInit();
			this.OutputOptionsControlConvertedLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).BeginInit();
			this.SuspendLayout();
			// 
			// FirstLettersSpinEdit
			// 
			this.FirstLettersSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.FirstLettersSpinEdit.Location = new System.Drawing.Point(360, 55);
			this.FirstLettersSpinEdit.Name = "FirstLettersSpinEdit";
			this.FirstLettersSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.FirstLettersSpinEdit.Properties.DisplayFormat.FormatString = "N0";
			this.FirstLettersSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.FirstLettersSpinEdit.Properties.EditFormat.FormatString = "N0";
			this.FirstLettersSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.FirstLettersSpinEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.FirstLettersSpinEdit.Size = new System.Drawing.Size(143, 20);
			this.FirstLettersSpinEdit.StyleController = this.m_autoCompressionGroupConvertedLayout;
			this.FirstLettersSpinEdit.TabIndex = 4;
			// 
			// m_autoCompressionGroupConvertedLayout
			// 
			this.m_autoCompressionGroupConvertedLayout.Controls.Add(this.FirstLettersSpinEdit);
			this.m_autoCompressionGroupConvertedLayout.Controls.Add(this.CountLettersSpinEdit);
			this.m_autoCompressionGroupConvertedLayout.Controls.Add(this.CompressionRadioGroup);
			this.m_autoCompressionGroupConvertedLayout.Location = new System.Drawing.Point(12, 215);
			this.m_autoCompressionGroupConvertedLayout.Name = "m_autoCompressionGroupConvertedLayout";
			this.m_autoCompressionGroupConvertedLayout.Root = this.layoutControlGroup3;
			this.m_autoCompressionGroupConvertedLayout.Size = new System.Drawing.Size(515, 94);
			this.m_autoCompressionGroupConvertedLayout.TabIndex = 14;
			// 
			// CountLettersSpinEdit
			// 
			this.CountLettersSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.CountLettersSpinEdit.Location = new System.Drawing.Point(360, 31);
			this.CountLettersSpinEdit.Name = "CountLettersSpinEdit";
			this.CountLettersSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.CountLettersSpinEdit.Properties.DisplayFormat.FormatString = "N0";
			this.CountLettersSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.CountLettersSpinEdit.Properties.EditFormat.FormatString = "N0";
			this.CountLettersSpinEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.CountLettersSpinEdit.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.CountLettersSpinEdit.Size = new System.Drawing.Size(143, 20);
			this.CountLettersSpinEdit.StyleController = this.m_autoCompressionGroupConvertedLayout;
			this.CountLettersSpinEdit.TabIndex = 2;
			// 
			// CompressionRadioGroup
			// 
			this.CompressionRadioGroup.EditValue = "multifunctional";
			this.CompressionRadioGroup.Location = new System.Drawing.Point(12, 31);
			this.CompressionRadioGroup.Name = "CompressionRadioGroup";
			this.CompressionRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.CompressionRadioGroup.Properties.Appearance.Options.UseBackColor = true;
			this.CompressionRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Multifunctional", "Multifunctional"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("DeleteLetters", "Delete letters from the end")});
			this.CompressionRadioGroup.Size = new System.Drawing.Size(257, 51);
			this.CompressionRadioGroup.StyleController = this.m_autoCompressionGroupConvertedLayout;
			this.CompressionRadioGroup.TabIndex = 1;
			this.CompressionRadioGroup.SelectedIndexChanged += new System.EventHandler(this.CompressionRadioGroup_SelectedIndexChanged);
			// 
			// layoutControlGroup3
			// 
			this.layoutControlGroup3.CustomizationFormText = "Type of AutoCompression";
			this.layoutControlGroup3.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem11,
            this.layoutControlItem12});
			this.layoutControlGroup3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup3.Name = "layoutControlGroup3";
			this.layoutControlGroup3.Size = new System.Drawing.Size(515, 94);
			this.layoutControlGroup3.Text = "Type of AutoCompression";
			// 
			// layoutControlItem10
			// 
			this.layoutControlItem10.Control = this.FirstLettersSpinEdit;
			this.layoutControlItem10.CustomizationFormText = "Save first letters:";
			this.layoutControlItem10.Location = new System.Drawing.Point(261, 24);
			this.layoutControlItem10.Name = "FirstLettersSpinEdititem";
			this.layoutControlItem10.Size = new System.Drawing.Size(234, 31);
			this.layoutControlItem10.Text = "Save first letters:";
			this.layoutControlItem10.TextSize = new System.Drawing.Size(84, 13);
			// 
			// layoutControlItem11
			// 
			this.layoutControlItem11.Control = this.CountLettersSpinEdit;
			this.layoutControlItem11.CustomizationFormText = "Count of letters:";
			this.layoutControlItem11.Location = new System.Drawing.Point(261, 0);
			this.layoutControlItem11.Name = "CountLettersSpinEdititem";
			this.layoutControlItem11.Size = new System.Drawing.Size(234, 24);
			this.layoutControlItem11.Text = "Count of letters:";
			this.layoutControlItem11.TextSize = new System.Drawing.Size(84, 13);
			// 
			// layoutControlItem12
			// 
			this.layoutControlItem12.Control = this.CompressionRadioGroup;
			this.layoutControlItem12.CustomizationFormText = "CompressionRadioGroupitem";
			this.layoutControlItem12.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem12.Name = "CompressionRadioGroupitem";
			this.layoutControlItem12.Size = new System.Drawing.Size(261, 55);
			this.layoutControlItem12.Text = "CompressionRadioGroupitem";
			this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem12.TextToControlDistance = 0;
			this.layoutControlItem12.TextVisible = false;
			// 
			// GenerateDescriptionColumnCheckBox
			// 
			this.GenerateDescriptionColumnCheckBox.Location = new System.Drawing.Point(208, 165);
			this.GenerateDescriptionColumnCheckBox.Name = "GenerateDescriptionColumnCheckBox";
			this.GenerateDescriptionColumnCheckBox.Properties.Caption = "Generate Description Column";
			this.GenerateDescriptionColumnCheckBox.Size = new System.Drawing.Size(161, 19);
			this.GenerateDescriptionColumnCheckBox.StyleController = this.m_standardizationGroupConvertedLayout;
			toolTipTitleItem1.Text = "Generate Description Column";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Turn on this option to generate special column \"Detailed Description\" on Standardiz" +
				"ation tab. This column would contain selected attribute names and their values i" +
				"n the user defined order.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.GenerateDescriptionColumnCheckBox.SuperTip = superToolTip1;
			this.GenerateDescriptionColumnCheckBox.TabIndex = 7;
			// 
			// m_standardizationGroupConvertedLayout
			// 
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.DisplaySequentialTagCheckEdit);
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.SeparatorTextBox);
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.GenerateDescriptionColumnCheckBox);
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.OverwriteLastStandardResultsCheckBox);
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.OneValuePerAttributeTextBox);
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.GenerateAttributeForColumnCheckBox);
			this.m_standardizationGroupConvertedLayout.Controls.Add(this.m_wordVariationsGroupConvertedLayout);
			this.m_standardizationGroupConvertedLayout.Location = new System.Drawing.Point(12, 12);
			this.m_standardizationGroupConvertedLayout.Name = "m_standardizationGroupConvertedLayout";
			this.m_standardizationGroupConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1126, 162, 250, 350);
			this.m_standardizationGroupConvertedLayout.Root = this.layoutControlGroup2;
			this.m_standardizationGroupConvertedLayout.Size = new System.Drawing.Size(515, 199);
			this.m_standardizationGroupConvertedLayout.TabIndex = 13;
			// 
			// DisplaySequentialTagCheckEdit
			// 
			this.DisplaySequentialTagCheckEdit.Enabled = false;
			this.DisplaySequentialTagCheckEdit.Location = new System.Drawing.Point(20, 138);
			this.DisplaySequentialTagCheckEdit.Name = "DisplaySequentialTagCheckEdit";
			this.DisplaySequentialTagCheckEdit.Properties.Caption = "Display sequential tag";
			this.DisplaySequentialTagCheckEdit.Size = new System.Drawing.Size(184, 19);
			this.DisplaySequentialTagCheckEdit.StyleController = this.m_standardizationGroupConvertedLayout;
			this.DisplaySequentialTagCheckEdit.TabIndex = 9;
			// 
			// SeparatorTextBox
			// 
			this.SeparatorTextBox.Location = new System.Drawing.Point(373, 131);
			this.SeparatorTextBox.Name = "SeparatorTextBox";
			this.SeparatorTextBox.Properties.MaxLength = 1;
			this.SeparatorTextBox.Size = new System.Drawing.Size(130, 20);
			this.SeparatorTextBox.StyleController = this.m_standardizationGroupConvertedLayout;
			toolTipTitleItem2.Text = "Attributes Separator";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = "This separator will be placed between attributes listed in the same column.";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem2);
			this.SeparatorTextBox.SuperTip = superToolTip2;
			this.SeparatorTextBox.TabIndex = 4;
			// 
			// OverwriteLastStandardResultsCheckBox
			// 
			this.OverwriteLastStandardResultsCheckBox.Location = new System.Drawing.Point(208, 115);
			this.OverwriteLastStandardResultsCheckBox.Name = "OverwriteLastStandardResultsCheckBox";
			this.OverwriteLastStandardResultsCheckBox.Properties.Caption = "Overwrite last results";
			this.OverwriteLastStandardResultsCheckBox.Size = new System.Drawing.Size(161, 19);
			this.OverwriteLastStandardResultsCheckBox.StyleController = this.m_standardizationGroupConvertedLayout;
			toolTipTitleItem3.Text = "Overwrite last results";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Overwrites last standardization results. Disable this option if you want to keep " +
				"a history of standardization.";
			toolTipTitleItem4.LeftIndent = 6;
			toolTipTitleItem4.Text = "Standardization history requires an additional storage in the database and lot of " +
				"history data may significantly decrease a database performance. So use it caref" +
				"ully.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem3);
			superToolTip3.Items.Add(toolTipSeparatorItem1);
			superToolTip3.Items.Add(toolTipTitleItem4);
			this.OverwriteLastStandardResultsCheckBox.SuperTip = superToolTip3;
			this.OverwriteLastStandardResultsCheckBox.TabIndex = 6;
			// 
			// OneValuePerAttributeTextBox
			// 
			this.OneValuePerAttributeTextBox.Location = new System.Drawing.Point(208, 140);
			this.OneValuePerAttributeTextBox.Name = "OneValuePerAttributeTextBox";
			this.OneValuePerAttributeTextBox.Properties.Caption = "One value per attribute";
			this.OneValuePerAttributeTextBox.Size = new System.Drawing.Size(161, 19);
			this.OneValuePerAttributeTextBox.StyleController = this.m_standardizationGroupConvertedLayout;
			toolTipTitleItem5.Text = "One value per attribute";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "When enabled only one value for an attribute will be included in output.";
			superToolTip4.Items.Add(toolTipTitleItem5);
			superToolTip4.Items.Add(toolTipItem4);
			this.OneValuePerAttributeTextBox.SuperTip = superToolTip4;
			this.OneValuePerAttributeTextBox.TabIndex = 5;
			// 
			// GenerateAttributeForColumnCheckBox
			// 
			this.GenerateAttributeForColumnCheckBox.Location = new System.Drawing.Point(12, 115);
			this.GenerateAttributeForColumnCheckBox.Name = "GenerateAttributeForColumnCheckBox";
			this.GenerateAttributeForColumnCheckBox.Properties.Caption = "Generate Attribute for each column";
			this.GenerateAttributeForColumnCheckBox.Size = new System.Drawing.Size(192, 19);
			this.GenerateAttributeForColumnCheckBox.StyleController = this.m_standardizationGroupConvertedLayout;
			toolTipTitleItem6.Text = "Generate Attribute for each Column";
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = "If checked then each column will be contains an attribute mapped to column on Stan" +
				"dardization tab.";
			superToolTip5.Items.Add(toolTipTitleItem6);
			superToolTip5.Items.Add(toolTipItem5);
			this.GenerateAttributeForColumnCheckBox.SuperTip = superToolTip5;
			this.GenerateAttributeForColumnCheckBox.TabIndex = 0;
			this.GenerateAttributeForColumnCheckBox.CheckedChanged += new System.EventHandler(this.GenerateAttributeForColumnCheckBox_CheckedChanged);
			// 
			// m_wordVariationsGroupConvertedLayout
			// 
			this.m_wordVariationsGroupConvertedLayout.Controls.Add(this.VocabularyWordRadioGroup);
			this.m_wordVariationsGroupConvertedLayout.Controls.Add(this.GenerateVocabularyWordsCheckBox);
			this.m_wordVariationsGroupConvertedLayout.Location = new System.Drawing.Point(12, 31);
			this.m_wordVariationsGroupConvertedLayout.MaximumSize = new System.Drawing.Size(500, 80);
			this.m_wordVariationsGroupConvertedLayout.MinimumSize = new System.Drawing.Size(400, 60);
			this.m_wordVariationsGroupConvertedLayout.Name = "m_wordVariationsGroupConvertedLayout";
			this.m_wordVariationsGroupConvertedLayout.Root = this.layoutControlGroup1;
			this.m_wordVariationsGroupConvertedLayout.Size = new System.Drawing.Size(491, 80);
			this.m_wordVariationsGroupConvertedLayout.TabIndex = 8;
			// 
			// VocabularyWordRadioGroup
			// 
			this.VocabularyWordRadioGroup.Enabled = false;
			this.VocabularyWordRadioGroup.Location = new System.Drawing.Point(192, 22);
			this.VocabularyWordRadioGroup.MaximumSize = new System.Drawing.Size(0, 50);
			this.VocabularyWordRadioGroup.MinimumSize = new System.Drawing.Size(200, 50);
			this.VocabularyWordRadioGroup.Name = "VocabularyWordRadioGroup";
			this.VocabularyWordRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.VocabularyWordRadioGroup.Properties.Appearance.Options.UseBackColor = true;
			this.VocabularyWordRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Generate matching word variations only"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "Generate all word variations")});
			this.VocabularyWordRadioGroup.Size = new System.Drawing.Size(296, 50);
			this.VocabularyWordRadioGroup.StyleController = this.m_wordVariationsGroupConvertedLayout;
			this.VocabularyWordRadioGroup.TabIndex = 3;
			// 
			// GenerateVocabularyWordsCheckBox
			// 
			this.GenerateVocabularyWordsCheckBox.Location = new System.Drawing.Point(3, 22);
			this.GenerateVocabularyWordsCheckBox.Name = "GenerateVocabularyWordsCheckBox";
			this.GenerateVocabularyWordsCheckBox.Properties.Appearance.Options.UseTextOptions = true;
			this.GenerateVocabularyWordsCheckBox.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			this.GenerateVocabularyWordsCheckBox.Properties.Caption = "Include vocabulary variations";
			this.GenerateVocabularyWordsCheckBox.Size = new System.Drawing.Size(185, 19);
			this.GenerateVocabularyWordsCheckBox.StyleController = this.m_wordVariationsGroupConvertedLayout;
			toolTipTitleItem7.Text = "Include Vocabulary Variations";
			toolTipItem6.LeftIndent = 6;
			toolTipItem6.Text = "If enabled, all word variations will be included for matching words on the Standa" +
				"rdization tab";
			superToolTip6.Items.Add(toolTipTitleItem7);
			superToolTip6.Items.Add(toolTipItem6);
			this.GenerateVocabularyWordsCheckBox.SuperTip = superToolTip6;
			this.GenerateVocabularyWordsCheckBox.TabIndex = 2;
			this.GenerateVocabularyWordsCheckBox.CheckedChanged += new System.EventHandler(this.GenerateVocabularyWordsCheckBox_CheckedChanged);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Word variations";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup1.Size = new System.Drawing.Size(491, 80);
			this.layoutControlGroup1.Text = "Word variations";
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.VocabularyWordRadioGroup;
			this.layoutControlItem1.CustomizationFormText = "VocabularyWordRadioGroupitem";
			this.layoutControlItem1.Location = new System.Drawing.Point(189, 0);
			this.layoutControlItem1.MinSize = new System.Drawing.Size(204, 54);
			this.layoutControlItem1.Name = "VocabularyWordRadioGroupitem";
			this.layoutControlItem1.Size = new System.Drawing.Size(300, 59);
			this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem1.Text = "VocabularyWordRadioGroupitem";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.GenerateVocabularyWordsCheckBox;
			this.layoutControlItem2.CustomizationFormText = "GenerateVocabularyWordsCheckBoxitem";
			this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem2.MinSize = new System.Drawing.Size(167, 23);
			this.layoutControlItem2.Name = "GenerateVocabularyWordsCheckBoxitem";
			this.layoutControlItem2.Size = new System.Drawing.Size(189, 59);
			this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem2.Text = "GenerateVocabularyWordsCheckBoxitem";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// layoutControlGroup2
			// 
			this.layoutControlGroup2.CustomizationFormText = "Standardization";
			this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.layoutControlItem9,
            this.layoutControlItem19,
            this.layoutControlItem7,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem8});
			this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup2.Name = "layoutControlGroup2";
			this.layoutControlGroup2.Size = new System.Drawing.Size(515, 199);
			this.layoutControlGroup2.Text = "Standardization";
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.SeparatorTextBox;
			this.layoutControlItem4.CustomizationFormText = "Attributes Separator";
			this.layoutControlItem4.Location = new System.Drawing.Point(361, 84);
			this.layoutControlItem4.MinSize = new System.Drawing.Size(103, 40);
			this.layoutControlItem4.Name = "SeparatorTextBoxitem";
			this.layoutControlItem4.Size = new System.Drawing.Size(134, 76);
			this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem4.Text = "Attributes Separator";
			this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItem4.TextSize = new System.Drawing.Size(99, 13);
			// 
			// layoutControlItem9
			// 
			this.layoutControlItem9.Control = this.m_wordVariationsGroupConvertedLayout;
			this.layoutControlItem9.CustomizationFormText = "m_wordVariationsGroupConvertedLayoutitem";
			this.layoutControlItem9.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem9.Name = "m_wordVariationsGroupConvertedLayoutitem";
			this.layoutControlItem9.Size = new System.Drawing.Size(495, 84);
			this.layoutControlItem9.Text = "m_wordVariationsGroupConvertedLayoutitem";
			this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem9.TextToControlDistance = 0;
			this.layoutControlItem9.TextVisible = false;
			// 
			// layoutControlItem19
			// 
			this.layoutControlItem19.Control = this.DisplaySequentialTagCheckEdit;
			this.layoutControlItem19.CustomizationFormText = "layoutControlItem19";
			this.layoutControlItem19.Location = new System.Drawing.Point(0, 107);
			this.layoutControlItem19.Name = "layoutControlItem19";
			this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 2, 2, 2);
			this.layoutControlItem19.Size = new System.Drawing.Size(196, 53);
			this.layoutControlItem19.Text = "layoutControlItem19";
			this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem19.TextToControlDistance = 0;
			this.layoutControlItem19.TextVisible = false;
			// 
			// layoutControlItem7
			// 
			this.layoutControlItem7.Control = this.OneValuePerAttributeTextBox;
			this.layoutControlItem7.CustomizationFormText = "OneValuePerAttributeTextBoxitem";
			this.layoutControlItem7.Location = new System.Drawing.Point(196, 109);
			this.layoutControlItem7.MinSize = new System.Drawing.Size(139, 23);
			this.layoutControlItem7.Name = "OneValuePerAttributeTextBoxitem";
			this.layoutControlItem7.Size = new System.Drawing.Size(165, 25);
			this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem7.Text = "OneValuePerAttributeTextBoxitem";
			this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem7.TextToControlDistance = 0;
			this.layoutControlItem7.TextVisible = false;
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.GenerateDescriptionColumnCheckBox;
			this.layoutControlItem5.CustomizationFormText = "GenerateDescriptionColumnCheckBoxitem";
			this.layoutControlItem5.Location = new System.Drawing.Point(196, 134);
			this.layoutControlItem5.MinSize = new System.Drawing.Size(165, 23);
			this.layoutControlItem5.Name = "GenerateDescriptionColumnCheckBoxitem";
			this.layoutControlItem5.Size = new System.Drawing.Size(165, 26);
			this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem5.Text = "GenerateDescriptionColumnCheckBoxitem";
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextToControlDistance = 0;
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem6
			// 
			this.layoutControlItem6.Control = this.OverwriteLastStandardResultsCheckBox;
			this.layoutControlItem6.CustomizationFormText = "OverwriteLastStandardResultsCheckBoxitem";
			this.layoutControlItem6.Location = new System.Drawing.Point(196, 84);
			this.layoutControlItem6.MinSize = new System.Drawing.Size(129, 23);
			this.layoutControlItem6.Name = "OverwriteLastStandardResultsCheckBoxitem";
			this.layoutControlItem6.Size = new System.Drawing.Size(165, 25);
			this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem6.Text = "OverwriteLastStandardResultsCheckBoxitem";
			this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem6.TextToControlDistance = 0;
			this.layoutControlItem6.TextVisible = false;
			// 
			// layoutControlItem8
			// 
			this.layoutControlItem8.Control = this.GenerateAttributeForColumnCheckBox;
			this.layoutControlItem8.CustomizationFormText = "GenerateAttributeForColumnCheckBoxitem";
			this.layoutControlItem8.Location = new System.Drawing.Point(0, 84);
			this.layoutControlItem8.Name = "GenerateAttributeForColumnCheckBoxitem";
			this.layoutControlItem8.Size = new System.Drawing.Size(196, 23);
			this.layoutControlItem8.Text = "GenerateAttributeForColumnCheckBoxitem";
			this.layoutControlItem8.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem8.TextToControlDistance = 0;
			this.layoutControlItem8.TextVisible = false;
			// 
			// ErrorProvider
			// 
			this.ErrorProvider.ContainerControl = this;
			this.ErrorProvider.RightToLeft = true;
			// 
			// DecimalFormatDelimeterTextBox
			// 
			this.DecimalFormatDelimeterTextBox.EditValue = ",";
			this.DecimalFormatDelimeterTextBox.Enabled = false;
			this.ErrorProvider.SetIconAlignment(this.DecimalFormatDelimeterTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
			this.DecimalFormatDelimeterTextBox.Location = new System.Drawing.Point(410, 22);
			this.DecimalFormatDelimeterTextBox.Name = "DecimalFormatDelimeterTextBox";
			this.DecimalFormatDelimeterTextBox.Properties.MaxLength = 1;
			this.DecimalFormatDelimeterTextBox.Size = new System.Drawing.Size(102, 20);
			this.DecimalFormatDelimeterTextBox.StyleController = this.m_formattingGroupConvertedLayout;
			this.DecimalFormatDelimeterTextBox.TabIndex = 4;
			// 
			// m_formattingGroupConvertedLayout
			// 
			this.m_formattingGroupConvertedLayout.Controls.Add(this.labelControl1);
			this.m_formattingGroupConvertedLayout.Controls.Add(this.DecimalFormatDelimeterTextBox);
			this.m_formattingGroupConvertedLayout.Controls.Add(this.FormatDelimiterRadioGroup);
			this.m_formattingGroupConvertedLayout.Location = new System.Drawing.Point(12, 313);
			this.m_formattingGroupConvertedLayout.Name = "m_formattingGroupConvertedLayout";
			this.m_formattingGroupConvertedLayout.Root = this.layoutControlGroup8;
			this.m_formattingGroupConvertedLayout.Size = new System.Drawing.Size(515, 80);
			this.m_formattingGroupConvertedLayout.TabIndex = 17;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(3, 22);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(137, 55);
			this.labelControl1.StyleController = this.m_formattingGroupConvertedLayout;
			this.labelControl1.TabIndex = 6;
			this.labelControl1.Text = "Specify a decimal delimiter:";
			// 
			// FormatDelimiterRadioGroup
			// 
			this.FormatDelimiterRadioGroup.Location = new System.Drawing.Point(144, 22);
			this.FormatDelimiterRadioGroup.MaximumSize = new System.Drawing.Size(100, 50);
			this.FormatDelimiterRadioGroup.MinimumSize = new System.Drawing.Size(100, 50);
			this.FormatDelimiterRadioGroup.Name = "FormatDelimiterRadioGroup";
			this.FormatDelimiterRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.FormatDelimiterRadioGroup.Properties.Appearance.Options.UseBackColor = true;
			this.FormatDelimiterRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Custom"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(2, "System")});
			this.FormatDelimiterRadioGroup.Size = new System.Drawing.Size(100, 50);
			this.FormatDelimiterRadioGroup.StyleController = this.m_formattingGroupConvertedLayout;
			this.FormatDelimiterRadioGroup.TabIndex = 5;
			this.FormatDelimiterRadioGroup.SelectedIndexChanged += new System.EventHandler(this.FormatDelimiterRadioGroup_SelectedIndexChanged);
			// 
			// layoutControlGroup8
			// 
			this.layoutControlGroup8.CustomizationFormText = "layoutControlGroup8";
			this.layoutControlGroup8.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup8.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem16,
            this.layoutControlItem18,
            this.layoutControlItem17});
			this.layoutControlGroup8.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup8.Name = "layoutControlGroup8";
			this.layoutControlGroup8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup8.Size = new System.Drawing.Size(515, 80);
			this.layoutControlGroup8.Text = "Formatting";
			// 
			// layoutControlItem16
			// 
			this.layoutControlItem16.Control = this.DecimalFormatDelimeterTextBox;
			this.layoutControlItem16.CustomizationFormText = "Decimal format:";
			this.layoutControlItem16.Location = new System.Drawing.Point(329, 0);
			this.layoutControlItem16.Name = "DecimalFormatDelimeterTextBoxitem";
			this.layoutControlItem16.Size = new System.Drawing.Size(184, 59);
			this.layoutControlItem16.Text = "Decimal format:";
			this.layoutControlItem16.TextSize = new System.Drawing.Size(75, 13);
			// 
			// layoutControlItem18
			// 
			this.layoutControlItem18.Control = this.FormatDelimiterRadioGroup;
			this.layoutControlItem18.CustomizationFormText = "radioGroup1item";
			this.layoutControlItem18.Location = new System.Drawing.Point(141, 0);
			this.layoutControlItem18.MinSize = new System.Drawing.Size(104, 54);
			this.layoutControlItem18.Name = "radioGroup1item";
			this.layoutControlItem18.Size = new System.Drawing.Size(188, 59);
			this.layoutControlItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem18.Text = "radioGroup1item";
			this.layoutControlItem18.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem18.TextToControlDistance = 0;
			this.layoutControlItem18.TextVisible = false;
			// 
			// layoutControlItem17
			// 
			this.layoutControlItem17.Control = this.labelControl1;
			this.layoutControlItem17.CustomizationFormText = "layoutControlItem17";
			this.layoutControlItem17.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem17.MinSize = new System.Drawing.Size(133, 17);
			this.layoutControlItem17.Name = "layoutControlItem17";
			this.layoutControlItem17.Size = new System.Drawing.Size(141, 59);
			this.layoutControlItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem17.Text = "layoutControlItem17";
			this.layoutControlItem17.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem17.TextToControlDistance = 0;
			this.layoutControlItem17.TextVisible = false;
			// 
			// GenerateDetailedReportCheckBox
			// 
			this.GenerateDetailedReportCheckBox.Location = new System.Drawing.Point(273, 33);
			this.GenerateDetailedReportCheckBox.Name = "GenerateDetailedReportCheckBox";
			this.GenerateDetailedReportCheckBox.Properties.Caption = "Generate Detailed Summary Report";
			this.GenerateDetailedReportCheckBox.Size = new System.Drawing.Size(228, 19);
			this.GenerateDetailedReportCheckBox.StyleController = this.panelControl1ConvertedLayout;
			this.GenerateDetailedReportCheckBox.TabIndex = 0;
			// 
			// panelControl1ConvertedLayout
			// 
			this.panelControl1ConvertedLayout.Controls.Add(this.m_stdDevAllowCustomizeCheckEdit);
			this.panelControl1ConvertedLayout.Controls.Add(this.GenerateDetailedReportCheckBox);
			this.panelControl1ConvertedLayout.Controls.Add(this.UseAttributeDefaultValueCheckBox);
			this.panelControl1ConvertedLayout.Location = new System.Drawing.Point(12, 397);
			this.panelControl1ConvertedLayout.Name = "panelControl1ConvertedLayout";
			this.panelControl1ConvertedLayout.Root = this.layoutControlGroup4;
			this.panelControl1ConvertedLayout.Size = new System.Drawing.Size(515, 89);
			this.panelControl1ConvertedLayout.TabIndex = 15;
			// 
			// m_stdDevAllowCustomizeCheckEdit
			// 
			this.m_stdDevAllowCustomizeCheckEdit.Location = new System.Drawing.Point(14, 56);
			this.m_stdDevAllowCustomizeCheckEdit.Name = "m_stdDevAllowCustomizeCheckEdit";
			this.m_stdDevAllowCustomizeCheckEdit.Properties.Caption = "Allow customize auto range analysis";
			this.m_stdDevAllowCustomizeCheckEdit.Size = new System.Drawing.Size(231, 19);
			this.m_stdDevAllowCustomizeCheckEdit.StyleController = this.panelControl1ConvertedLayout;
			this.m_stdDevAllowCustomizeCheckEdit.TabIndex = 6;
			this.m_stdDevAllowCustomizeCheckEdit.ToolTip = resources.GetString("m_stdDevAllowCustomizeCheckEdit.ToolTip");
			// 
			// UseAttributeDefaultValueCheckBox
			// 
			this.UseAttributeDefaultValueCheckBox.Location = new System.Drawing.Point(14, 33);
			this.UseAttributeDefaultValueCheckBox.Name = "UseAttributeDefaultValueCheckBox";
			this.UseAttributeDefaultValueCheckBox.Properties.Caption = "Use default value for attributes";
			this.UseAttributeDefaultValueCheckBox.Size = new System.Drawing.Size(231, 19);
			this.UseAttributeDefaultValueCheckBox.StyleController = this.panelControl1ConvertedLayout;
			toolTipTitleItem8.Text = "Use default value for attributes";
			toolTipItem7.LeftIndent = 6;
			toolTipItem7.Text = "If default value for attribute is selected then attribute would have one of found" +
				"ed values or default one. Default value do not use for selecting the best defin" +
				"ition.";
			superToolTip7.Items.Add(toolTipTitleItem8);
			superToolTip7.Items.Add(toolTipItem7);
			this.UseAttributeDefaultValueCheckBox.SuperTip = superToolTip7;
			this.UseAttributeDefaultValueCheckBox.TabIndex = 5;
			// 
			// layoutControlGroup4
			// 
			this.layoutControlGroup4.CustomizationFormText = "layoutControlGroup4";
			this.layoutControlGroup4.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup4.GroupBordersVisible = false;
			this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup5,
            this.layoutControlGroup6});
			this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup4.Name = "layoutControlGroup4";
			this.layoutControlGroup4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlGroup4.Size = new System.Drawing.Size(515, 89);
			this.layoutControlGroup4.Text = "layoutControlGroup4";
			this.layoutControlGroup4.TextVisible = false;
			// 
			// layoutControlGroup5
			// 
			this.layoutControlGroup5.CustomizationFormText = "Summary Report";
			this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem13});
			this.layoutControlGroup5.Location = new System.Drawing.Point(259, 0);
			this.layoutControlGroup5.Name = "SummaryReportGroupitem";
			this.layoutControlGroup5.Size = new System.Drawing.Size(256, 89);
			this.layoutControlGroup5.Text = "Summary Report";
			// 
			// layoutControlItem13
			// 
			this.layoutControlItem13.Control = this.GenerateDetailedReportCheckBox;
			this.layoutControlItem13.CustomizationFormText = "GenerateDetailedReportCheckBoxitem";
			this.layoutControlItem13.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem13.MinSize = new System.Drawing.Size(196, 23);
			this.layoutControlItem13.Name = "GenerateDetailedReportCheckBoxitem";
			this.layoutControlItem13.Size = new System.Drawing.Size(232, 46);
			this.layoutControlItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem13.Text = "GenerateDetailedReportCheckBoxitem";
			this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem13.TextToControlDistance = 0;
			this.layoutControlItem13.TextVisible = false;
			// 
			// layoutControlGroup6
			// 
			this.layoutControlGroup6.CustomizationFormText = "Attribute output";
			this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem14,
            this.layoutControlItem24});
			this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup6.Name = "AttributeOutputGroupitem";
			this.layoutControlGroup6.Size = new System.Drawing.Size(259, 89);
			this.layoutControlGroup6.Text = "Attribute output";
			// 
			// layoutControlItem14
			// 
			this.layoutControlItem14.Control = this.UseAttributeDefaultValueCheckBox;
			this.layoutControlItem14.CustomizationFormText = "UseAttributeDefaultValueCheckBoxitem";
			this.layoutControlItem14.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem14.MinSize = new System.Drawing.Size(177, 23);
			this.layoutControlItem14.Name = "UseAttributeDefaultValueCheckBoxitem";
			this.layoutControlItem14.Size = new System.Drawing.Size(235, 23);
			this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem14.Text = "UseAttributeDefaultValueCheckBoxitem";
			this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem14.TextToControlDistance = 0;
			this.layoutControlItem14.TextVisible = false;
			// 
			// layoutControlItem24
			// 
			this.layoutControlItem24.Control = this.m_stdDevAllowCustomizeCheckEdit;
			this.layoutControlItem24.CustomizationFormText = "layoutControlItem24";
			this.layoutControlItem24.Location = new System.Drawing.Point(0, 23);
			this.layoutControlItem24.Name = "layoutControlItem24";
			this.layoutControlItem24.Size = new System.Drawing.Size(235, 23);
			this.layoutControlItem24.Text = "layoutControlItem24";
			this.layoutControlItem24.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem24.TextToControlDistance = 0;
			this.layoutControlItem24.TextVisible = false;
			// 
			// AccurancySpinEdit
			// 
			this.AccurancySpinEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.AccurancySpinEdit.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.AccurancySpinEdit.Location = new System.Drawing.Point(186, 31);
			this.AccurancySpinEdit.Name = "AccurancySpinEdit";
			this.AccurancySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
			this.AccurancySpinEdit.Properties.Mask.EditMask = "[0-7]";
			this.AccurancySpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
			this.AccurancySpinEdit.Properties.Mask.ShowPlaceHolders = false;
			this.AccurancySpinEdit.Size = new System.Drawing.Size(317, 20);
			this.AccurancySpinEdit.StyleController = this.m_accuracyGroupConvertedLayout;
			this.AccurancySpinEdit.TabIndex = 0;
			// 
			// m_accuracyGroupConvertedLayout
			// 
			this.m_accuracyGroupConvertedLayout.Controls.Add(this.AccurancySpinEdit);
			this.m_accuracyGroupConvertedLayout.Location = new System.Drawing.Point(12, 490);
			this.m_accuracyGroupConvertedLayout.Name = "m_accuracyGroupConvertedLayout";
			this.m_accuracyGroupConvertedLayout.Root = this.layoutControlGroup7;
			this.m_accuracyGroupConvertedLayout.Size = new System.Drawing.Size(515, 78);
			this.m_accuracyGroupConvertedLayout.TabIndex = 16;
			this.m_accuracyGroupConvertedLayout.Visible = false;
			// 
			// layoutControlGroup7
			// 
			this.layoutControlGroup7.CustomizationFormText = "layoutControlGroup7";
			this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem15});
			this.layoutControlGroup7.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup7.Name = "layoutControlGroup7";
			this.layoutControlGroup7.Size = new System.Drawing.Size(515, 78);
			this.layoutControlGroup7.Text = "Conversion Accuracy";
			this.layoutControlGroup7.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;
			// 
			// layoutControlItem15
			// 
			this.layoutControlItem15.Control = this.AccurancySpinEdit;
			this.layoutControlItem15.CustomizationFormText = "Number of digits in decimal fraction:";
			this.layoutControlItem15.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem15.Name = "AccurancySpinEdititem";
			this.layoutControlItem15.Size = new System.Drawing.Size(495, 39);
			this.layoutControlItem15.Text = "Number of digits in decimal fraction:";
			this.layoutControlItem15.TextSize = new System.Drawing.Size(171, 13);
			// 
			// OutputOptionsControlConvertedLayout
			// 
			this.OutputOptionsControlConvertedLayout.Controls.Add(this.m_standardizationGroupConvertedLayout);
			this.OutputOptionsControlConvertedLayout.Controls.Add(this.m_autoCompressionGroupConvertedLayout);
			this.OutputOptionsControlConvertedLayout.Controls.Add(this.panelControl1ConvertedLayout);
			this.OutputOptionsControlConvertedLayout.Controls.Add(this.m_accuracyGroupConvertedLayout);
			this.OutputOptionsControlConvertedLayout.Controls.Add(this.m_formattingGroupConvertedLayout);
			this.OutputOptionsControlConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OutputOptionsControlConvertedLayout.Location = new System.Drawing.Point(0, 0);
			this.OutputOptionsControlConvertedLayout.Name = "OutputOptionsControlConvertedLayout";
			this.OutputOptionsControlConvertedLayout.Root = this.layoutControlGroup9;
			this.OutputOptionsControlConvertedLayout.Size = new System.Drawing.Size(539, 580);
			this.OutputOptionsControlConvertedLayout.TabIndex = 18;
			// 
			// layoutControlGroup9
			// 
			this.layoutControlGroup9.CustomizationFormText = "layoutControlGroup9";
			this.layoutControlGroup9.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup9.GroupBordersVisible = false;
			this.layoutControlGroup9.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem20,
            this.layoutControlItem21,
            this.layoutControlItem22,
            this.layoutControlItem23});
			this.layoutControlGroup9.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup9.Name = "layoutControlGroup9";
			this.layoutControlGroup9.Size = new System.Drawing.Size(539, 580);
			this.layoutControlGroup9.Text = "layoutControlGroup9";
			this.layoutControlGroup9.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.m_standardizationGroupConvertedLayout;
			this.layoutControlItem3.CustomizationFormText = "m_standardizationGroupConvertedLayoutitem";
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem3.Name = "m_standardizationGroupConvertedLayoutitem";
			this.layoutControlItem3.Size = new System.Drawing.Size(519, 203);
			this.layoutControlItem3.Text = "m_standardizationGroupConvertedLayoutitem";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem20
			// 
			this.layoutControlItem20.Control = this.m_autoCompressionGroupConvertedLayout;
			this.layoutControlItem20.CustomizationFormText = "m_autoCompressionGroupConvertedLayoutitem";
			this.layoutControlItem20.Location = new System.Drawing.Point(0, 203);
			this.layoutControlItem20.Name = "m_autoCompressionGroupConvertedLayoutitem";
			this.layoutControlItem20.Size = new System.Drawing.Size(519, 98);
			this.layoutControlItem20.Text = "m_autoCompressionGroupConvertedLayoutitem";
			this.layoutControlItem20.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem20.TextToControlDistance = 0;
			this.layoutControlItem20.TextVisible = false;
			// 
			// layoutControlItem21
			// 
			this.layoutControlItem21.Control = this.panelControl1ConvertedLayout;
			this.layoutControlItem21.CustomizationFormText = "panelControl1ConvertedLayoutitem";
			this.layoutControlItem21.Location = new System.Drawing.Point(0, 385);
			this.layoutControlItem21.Name = "panelControl1ConvertedLayoutitem";
			this.layoutControlItem21.Size = new System.Drawing.Size(519, 93);
			this.layoutControlItem21.Text = "panelControl1ConvertedLayoutitem";
			this.layoutControlItem21.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem21.TextToControlDistance = 0;
			this.layoutControlItem21.TextVisible = false;
			// 
			// layoutControlItem22
			// 
			this.layoutControlItem22.Control = this.m_accuracyGroupConvertedLayout;
			this.layoutControlItem22.CustomizationFormText = "m_accuracyGroupConvertedLayoutitem";
			this.layoutControlItem22.Location = new System.Drawing.Point(0, 478);
			this.layoutControlItem22.Name = "m_accuracyGroupConvertedLayoutitem";
			this.layoutControlItem22.Size = new System.Drawing.Size(519, 82);
			this.layoutControlItem22.Text = "m_accuracyGroupConvertedLayoutitem";
			this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem22.TextToControlDistance = 0;
			this.layoutControlItem22.TextVisible = false;
			this.layoutControlItem22.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.OnlyInCustomization;
			// 
			// layoutControlItem23
			// 
			this.layoutControlItem23.Control = this.m_formattingGroupConvertedLayout;
			this.layoutControlItem23.CustomizationFormText = "m_formattingGroupConvertedLayoutitem";
			this.layoutControlItem23.Location = new System.Drawing.Point(0, 301);
			this.layoutControlItem23.Name = "m_formattingGroupConvertedLayoutitem";
			this.layoutControlItem23.Size = new System.Drawing.Size(519, 84);
			this.layoutControlItem23.Text = "m_formattingGroupConvertedLayoutitem";
			this.layoutControlItem23.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem23.TextToControlDistance = 0;
			this.layoutControlItem23.TextVisible = false;
			// 
			// OutputOptionsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.OutputOptionsControlConvertedLayout);
			this.Name = "OutputOptionsControl";
			this.Size = new System.Drawing.Size(539, 580);
			((System.ComponentModel.ISupportInitialize)(this.FirstLettersSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_autoCompressionGroupConvertedLayout)).EndInit();
			this.m_autoCompressionGroupConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.CountLettersSpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CompressionRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateDescriptionColumnCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_standardizationGroupConvertedLayout)).EndInit();
			this.m_standardizationGroupConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DisplaySequentialTagCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SeparatorTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OverwriteLastStandardResultsCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OneValuePerAttributeTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateAttributeForColumnCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_wordVariationsGroupConvertedLayout)).EndInit();
			this.m_wordVariationsGroupConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.VocabularyWordRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateVocabularyWordsCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DecimalFormatDelimeterTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_formattingGroupConvertedLayout)).EndInit();
			this.m_formattingGroupConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.FormatDelimiterRadioGroup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GenerateDetailedReportCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1ConvertedLayout)).EndInit();
			this.panelControl1ConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_stdDevAllowCustomizeCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UseAttributeDefaultValueCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem24)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AccurancySpinEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_accuracyGroupConvertedLayout)).EndInit();
			this.m_accuracyGroupConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OutputOptionsControlConvertedLayout)).EndInit();
			this.OutputOptionsControlConvertedLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem20)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem21)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem22)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem23)).EndInit();
			this.ResumeLayout(false);

		}

	
		public OutputOptionsControl()
		{
			// Builds the editors with their designer defaults; no stored setting is read until
			// Activate.
			this.InitializeComponent();

		}

		#region IOptionsControl Members

		/// <summary>
		/// Registers this page under the Compression identity with no parent (None), so it is a
		/// top-level entry titled "Output".
		/// </summary>
		public OCIdentity Identity
		{
			get { return OCIdentity.Compression; }
		}

		public OCIdentity ParentIdentity
		{
			get { return OCIdentity.None; }
		}

		/// <summary>
		/// The page is always listed.
		/// </summary>
		public bool NeedShow
		{
			get
			{
				return true;
			}
		}

		public string DisplayText
		{
			get { return "Output"; }
		}

		public System.Drawing.Image StateImage
		{
			get { return BrivoRia.Properties.Resources.package; }
		}

		/// <summary>
		/// Changing these options never asks the caller to recalculate data through this flag; Save
		/// runs Compress itself instead.
		/// </summary>
		public bool IsDataRecalculationNeeded
		{
			get
			{
				return false;
			}
		}

		#endregion

		

		private bool m_bIsActivated = false;
		/// <summary>
		/// Loads stored settings into the editors once. The flag is set only after the project
		/// check, so a page first shown with no project loads on a later call, and Save writes
		/// nothing until it has.
		/// </summary>
		public void Activate()
		{
            // Runs on every call, before the once-only guard, so the radio group's look-and-feel
            // is reset each time the page is activated on Vista.
            if (DevExpress.Utils.Drawing.Helpers.NativeVista.IsVista)
                this.CompressionRadioGroup.LookAndFeel.SetDefaultStyle();

			if (m_bIsActivated) return;

			// With no project the whole page is disabled and the flag stays false.
			if (Session.Current.CurrentProject == null)
			{
				this.Enabled = false;
				return;
			}
			m_bIsActivated = true;

			// Maps the stored flag to a radio item value. GetItemIndexByValue then returns 0 for
			// "Multifunctional" and 1 for "DeleteLetters". Setting SelectedIndex raises
			// SelectedIndexChanged, which runs SetEnabled before the spin values below are loaded.
			string compressionType = DMController.Storage.Options.IsMultifunctionSelect ? "Multifunctional" : "DeleteLetters";
			CompressionRadioGroup.SelectedIndex = CompressionRadioGroup.Properties.Items.GetItemIndexByValue(compressionType);
			CountLettersSpinEdit.Value = DMController.Storage.Options.CountLetters;
			FirstLettersSpinEdit.Value = DMController.Storage.Options.CountFirstLetters;
			GenerateAttributeForColumnCheckBox.Checked = OutputSettings.Current.GenerateAttributeForColumns;
			DisplaySequentialTagCheckEdit.Checked = OutputSettings.Current.DisplaySequentialTag;
			GenerateVocabularyWordsCheckBox.Checked = OutputSettings.Current.GenerateVocabularyWords;
			// The check box shows the inverse of KeepStandardHistory; Save inverts it back.
			OverwriteLastStandardResultsCheckBox.Checked = !OutputSettings.Current.KeepStandardHistory;

			ExportWordVariationsMode virationsMode = (ExportWordVariationsMode) OutputSettings.Current.ExportWordVariationsMode;
			
			GenerateVocabularyWordsCheckBox.Checked = GenerateVocabularyWordsCheckBox.Checked;
			OneValuePerAttributeTextBox.Checked = OutputSettings.Current.OneValuePerAttribute;
			GenerateDescriptionColumnCheckBox.Checked = OutputSettings.Current.GenerateDescriptionColumn;
			UseAttributeDefaultValueCheckBox.Checked = OutputSettings.Current.UseAttributeDefaultValue;
			m_stdDevAllowCustomizeCheckEdit.Checked = OutputSettings.Current.AllowCustomizeStandardDeviationFactors;
			GenerateDetailedReportCheckBox.Checked = OutputSettings.Current.GenerateDetailedSummaryReport;
			this.AccurancySpinEdit.EditValue = DMController.Storage.Options.ConversionAccuracy;

			// With None the radio group keeps its designer state (no selection). Otherwise the
			// item whose value equals the cast int, 1 or 2, is selected.
			if (virationsMode != ExportWordVariationsMode.None)
				VocabularyWordRadioGroup.SelectedIndex = VocabularyWordRadioGroup.Properties.Items.GetItemIndexByValue((int) virationsMode);

			SeparatorTextBox.Text = OutputSettings.Current.AttributeSeparator.ToString();
			
			// In custom mode, index 0 is selected and the stored delimiter is shown. In system
			// mode, the current culture's currency decimal separator is shown and index 1 is
			// selected. Changing the index fires FormatDelimiterRadioGroup_SelectedIndexChanged,
			// which enables the text box only for index 0.
			if (OutputSettings.Current.UseCustomDecimalFormatDelimeter)
			{
				FormatDelimiterRadioGroup.SelectedIndex = 0;
				DecimalFormatDelimeterTextBox.Text = OutputSettings.Current.CustomDecimalFormatDelimeter.ToString();

			}
			else
			{
				DecimalFormatDelimeterTextBox.Text = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
				FormatDelimiterRadioGroup.SelectedIndex = 1;

			}

			// Runs again after the spin values are loaded. With Multifunctional selected, the
			// stored first-letters count is therefore overwritten with 0 in the editor.
			SetEnabled();

			// Applied last, so a user without write rights sees the loaded values in a disabled
			// page.
			this.Enabled = DMController.UserHasRightsToWrite;
		}

		public void Save()
		{
			// If the page was never loaded with a project, the editors still hold their initial
			// values, so nothing is written.
			if (!m_bIsActivated || Session.Current.CurrentProject == null)
				return;
               
			// Without write rights nothing is stored, not even OutputSettings.Save.
			if (DMController.UserHasRightsToWrite)
			{
				OutputSettings.Current.GenerateAttributeForColumns = GenerateAttributeForColumnCheckBox.Checked;
				// Stored as true only when the box is both enabled and checked, which requires
				// GenerateAttributeForColumnCheckBox to be checked.
				OutputSettings.Current.DisplaySequentialTag = DisplaySequentialTagCheckEdit.Enabled && DisplaySequentialTagCheckEdit.Checked;

                OutputSettings.Current.GenerateVocabularyWords = GenerateVocabularyWordsCheckBox.Checked;

				// With no selection the mode defaults to IncludeAllWords. Otherwise the item's int
				// value (1 or 2) is cast to the enum.
				var virationsMode = VocabularyWordRadioGroup.SelectedIndex == -1
										? ExportWordVariationsMode.IncludeAllWords
										: (ExportWordVariationsMode)VocabularyWordRadioGroup.Properties.Items[VocabularyWordRadioGroup.SelectedIndex].Value;

				OutputSettings.Current.GenerateVocabularyWords = GenerateVocabularyWordsCheckBox.Checked;
				OutputSettings.Current.ExportWordVariationsMode = (int) virationsMode;

				OutputSettings.Current.OneValuePerAttribute = OneValuePerAttributeTextBox.Checked;
				OutputSettings.Current.GenerateDescriptionColumn = GenerateDescriptionColumnCheckBox.Checked;
				OutputSettings.Current.UseAttributeDefaultValue = UseAttributeDefaultValueCheckBox.Checked;
				OutputSettings.Current.AllowCustomizeStandardDeviationFactors = m_stdDevAllowCustomizeCheckEdit.Checked;
				OutputSettings.Current.GenerateDetailedSummaryReport = GenerateDetailedReportCheckBox.Checked;

				// Reads the first character, and MaxLength is 1. This depends on the separator
				// being non-empty, which IsValid checks while the page is enabled.
				OutputSettings.Current.AttributeSeparator = SeparatorTextBox.Text[0];
				// The EditValue text is parsed as an int; the editor's mask [0-7] limits typed
				// input to one digit.
				DMController.Storage.Options.ConversionAccuracy = int.Parse(this.AccurancySpinEdit.EditValue.ToString());

				// Casting the decimal spin value to int drops any fraction.
				DMController.Storage.Options.CountLetters = (int)(this.CountLettersSpinEdit.Value);

				bool isMultifunctional =
					CompressionRadioGroup.Properties.Items[CompressionRadioGroup.SelectedIndex].Value.ToString() ==
					"Multifunctional";
				// Compress runs only when the compression type or the first-letters count changes;
				// a change to CountLetters alone does not trigger it. Example: the store holds
				// DeleteLetters with 3, and the user picks Multifunctional. SetEnabled zeroes the
				// editor, isMultifunctional now differs, so 0 and true are stored and Compress
				// runs.
				if (DMController.Storage.Options.IsMultifunctionSelect != isMultifunctional
					||
					DMController.Storage.Options.CountFirstLetters != (int)this.FirstLettersSpinEdit.Value)
				{
					DMController.Storage.Options.CountFirstLetters = (int)this.FirstLettersSpinEdit.Value;
					DMController.Storage.Options.IsMultifunctionSelect = isMultifunctional;
					DMController.Compress();
				}

				// The custom character is written only in custom mode. In system mode the
				// previously stored custom delimiter stays untouched.
				OutputSettings.Current.UseCustomDecimalFormatDelimeter = UseCustomFormat();

				if (UseCustomFormat())
				{
					OutputSettings.Current.CustomDecimalFormatDelimeter = DecimalFormatDelimeterTextBox.Text[0];
				}

				OutputSettings.Current.KeepStandardHistory = !OverwriteLastStandardResultsCheckBox.Checked;

				// Only OutputSettings is persisted here; the DMController option values are
				// assigned directly above.
				OutputSettings.Current.Save();
			}

		}

		/// <summary>
		/// Checks run only while the page is enabled. A whitespace-only separator fails because the
		/// text is trimmed first.
		/// </summary>
		public bool IsValid()
		{
			bool bRet = true;

			if (this.Enabled &&
				SeparatorTextBox.Text.Trim() == String.Empty)
			{
				SeparatorTextBox.ErrorText = "Separator should be specified";
				bRet = false;
			}
			else
			{
				SeparatorTextBox.ErrorText = null;
			}

			// The delimiter is required only when the Custom item is selected.
			if (this.Enabled &&
				UseCustomFormat() &&
				DecimalFormatDelimeterTextBox.Text.Trim().Length == 0)
			{
				DecimalFormatDelimeterTextBox.ErrorText = "Decimal format delimiter should be specified";
				bRet = false;
			}
				
			return bRet;
		}

		private void CompressionRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetEnabled();
		}

		/// <summary>
		/// Reads the selected item's value, so SelectedIndex must not be -1. The first-letters
		/// editor is enabled only for "DeleteLetters"; for any other choice it is disabled and
		/// reset to 0.
		/// </summary>
		private void SetEnabled()
		{
			bool firstLettersEnabled = CompressionRadioGroup.Properties.Items[CompressionRadioGroup.SelectedIndex].Value.ToString() == "DeleteLetters";
			FirstLettersSpinEdit.Enabled = firstLettersEnabled;
			if (!firstLettersEnabled)
				FirstLettersSpinEdit.Value = 0;
		}

		private void GenerateVocabularyWordsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
            // The variation mode can be chosen only while vocabulary variations are included.
            VocabularyWordRadioGroup.Enabled = GenerateVocabularyWordsCheckBox.Checked;
		}

		private bool UseCustomFormat()
		{
			// Index 0 is the "Custom" item and index 1 is "System", in the order the designer
			// added them.
			return FormatDelimiterRadioGroup.SelectedIndex == 0;
		}

		private void FormatDelimiterRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			DecimalFormatDelimeterTextBox.Enabled = UseCustomFormat();
		}

		/// <summary>
		/// Unchecking clears the sequential tag before disabling it, so a hidden checked state
		/// cannot remain.
		/// </summary>
		private void GenerateAttributeForColumnCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (!GenerateAttributeForColumnCheckBox.Checked)
				DisplaySequentialTagCheckEdit.Checked = false;
			DisplaySequentialTagCheckEdit.Enabled = GenerateAttributeForColumnCheckBox.Checked;
		}
	}
}
