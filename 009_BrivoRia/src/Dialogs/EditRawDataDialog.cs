/*
 * Lets the user edit raw data text in a resizable dialog whose size and position persist in the
 * application settings. The designer builds Title, Attributes, Description and Raw Data tabs, each
 * with its own rich edit control, and the Load handler removes the first three, leaving only Raw
 * Data shown. RawData carries the visible text, while RawDataData still reads and writes the three
 * hidden editors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BrivoRia.Properties;
using BrivoRia.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraRichEdit;

namespace BrivoRia.Dialogs
{
    public class EditRawDataDialog : BaseDialog
    {
        private bool isLayoutRestored;
        private IContainer components;
        private PanelControl panelControl1;
        private LabelControl labelControl1;
        private RichEditControl RawDataEditControl;
        private TabControl RawDataPartsTabControl;
        private TabPage TitleTabPage;
        private RichEditControl TitleEditControl;
        private TabPage AttributesTabPage;
        private RichEditControl AttributesEditControl;
        private TabPage DescriptionTabPage;
        private RichEditControl DescriptionEditControl;
        private TabPage RawDataTabPage;

        public EditRawDataDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The getter trims surrounding whitespace, so "  abc\n" reads back as "abc"; the setter
        /// stores the value as given.
        /// </summary>
        public string RawData
        {
            get { return RawDataEditControl.Text.Trim(); }
            set { RawDataEditControl.Text = value; }
        }

        /// <summary>
        /// Builds a new container from the three part editors on each get; passing null to the
        /// setter throws when it reads TitleText.
        /// </summary>
        public RawDataDataContainer RawDataData
        {
            get { return new RawDataDataContainer(TitleEditControl.Text, AttributesEditControl.Text, DescriptionEditControl.Text); }
            set
            {
                TitleEditControl.Text = value.TitleText;
                AttributesEditControl.Text = value.AttributesText;
                DescriptionEditControl.Text = value.DescriptionText;
            }
        }

        /// <summary>
        /// Saved values apply only when above zero. On a first run the settings are still zero, so
        /// the designer size is kept. A window closed at Left = 0 or at a negative position reopens
        /// at its default place.
        /// </summary>
        private void EditRawDataDialog_Load(object sender, EventArgs e)
        {
            if (Settings.Default.EditRawDataDialogHeight > 0)
            {
                Height = Settings.Default.EditRawDataDialogHeight;
            }
            if (Settings.Default.EditRawDataDialogWidth > 0)
            {
                Width = Settings.Default.EditRawDataDialogWidth;
            }
            if (Settings.Default.EditRawDataDialogTop > 0)
            {
                Top = Settings.Default.EditRawDataDialogTop;
            }
            if (Settings.Default.EditRawDataDialogLeft > 0)
            {
                Left = Settings.Default.EditRawDataDialogLeft;
            }

            // Overrides the designer's read-only state and greyed ButtonFace background so the
            // text can be edited.
            RawDataEditControl.ReadOnly = false;
            RawDataEditControl.Views.SimpleView.BackColor = SystemColors.Window;

            RawDataPartsTabControl.TabPages.Remove(TitleTabPage);
            RawDataPartsTabControl.TabPages.Remove(AttributesTabPage);
            RawDataPartsTabControl.TabPages.Remove(DescriptionTabPage);
        }

        /// <summary>
        /// Runs however the dialog closes, so size and position are saved on cancel as well as on
        /// OK.
        /// </summary>
        private void EditRawDataDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.EditRawDataDialogHeight = Height;
            Settings.Default.EditRawDataDialogWidth = Width;
            Settings.Default.EditRawDataDialogTop = Top;
            Settings.Default.EditRawDataDialogLeft = Left;
            Settings.Default.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.RawDataEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.RawDataPartsTabControl = new System.Windows.Forms.TabControl();
            this.TitleTabPage = new System.Windows.Forms.TabPage();
            this.TitleEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.AttributesTabPage = new System.Windows.Forms.TabPage();
            this.AttributesEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.DescriptionTabPage = new System.Windows.Forms.TabPage();
            this.DescriptionEditControl = new DevExpress.XtraRichEdit.RichEditControl();
            this.RawDataTabPage = new System.Windows.Forms.TabPage();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.RawDataPartsTabControl.SuspendLayout();
            this.TitleTabPage.SuspendLayout();
            this.AttributesTabPage.SuspendLayout();
            this.DescriptionTabPage.SuspendLayout();
            this.RawDataTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(555, 279);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(629, 279);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(5, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(692, 15);
            this.panelControl1.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(4, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Edit raw data";
            // 
            // RawDataEditControl
            // 
            this.RawDataEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.RawDataEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RawDataEditControl.Appearance.Text.BackColor = System.Drawing.Color.White;
            this.RawDataEditControl.Appearance.Text.Options.UseBackColor = true;
            this.RawDataEditControl.EnableToolTips = true;
            this.RawDataEditControl.Location = new System.Drawing.Point(0, 0);
            this.RawDataEditControl.Name = "RawDataEditControl";
            this.RawDataEditControl.Options.Behavior.ShowPopupMenu = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.RawDataEditControl.Options.Comments.ShowAllAuthors = true;
            this.RawDataEditControl.Options.Comments.Visibility = DevExpress.XtraRichEdit.RichEditCommentVisibility.Visible;
            this.RawDataEditControl.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.RawDataEditControl.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.RawDataEditControl.Options.MailMerge.KeepLastParagraph = false;
            this.RawDataEditControl.ReadOnly = true;
            this.RawDataEditControl.Size = new System.Drawing.Size(684, 223);
            this.RawDataEditControl.TabIndex = 3;
            this.RawDataEditControl.Views.SimpleView.BackColor = System.Drawing.SystemColors.ButtonFace;
            // 
            // RawDataPartsTabControl
            // 
            this.RawDataPartsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.RawDataPartsTabControl.Controls.Add(this.TitleTabPage);
            this.RawDataPartsTabControl.Controls.Add(this.AttributesTabPage);
            this.RawDataPartsTabControl.Controls.Add(this.DescriptionTabPage);
            this.RawDataPartsTabControl.Controls.Add(this.RawDataTabPage);
            this.RawDataPartsTabControl.Location = new System.Drawing.Point(5, 24);
            this.RawDataPartsTabControl.Name = "RawDataPartsTabControl";
            this.RawDataPartsTabControl.SelectedIndex = 0;
            this.RawDataPartsTabControl.Size = new System.Drawing.Size(692, 249);
            this.RawDataPartsTabControl.TabIndex = 4;
            // 
            // TitleTabPage
            // 
            this.TitleTabPage.Controls.Add(this.TitleEditControl);
            this.TitleTabPage.Location = new System.Drawing.Point(4, 22);
            this.TitleTabPage.Name = "TitleTabPage";
            this.TitleTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.TitleTabPage.Size = new System.Drawing.Size(684, 223);
            this.TitleTabPage.TabIndex = 0;
            this.TitleTabPage.Text = "Title";
            this.TitleTabPage.UseVisualStyleBackColor = true;
            // 
            // TitleEditControl
            // 
            this.TitleEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.TitleEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleEditControl.EnableToolTips = true;
            this.TitleEditControl.Location = new System.Drawing.Point(0, 0);
            this.TitleEditControl.Name = "TitleEditControl";
            this.TitleEditControl.Options.Behavior.ShowPopupMenu = DevExpress.XtraRichEdit.DocumentCapability.Disabled;
            this.TitleEditControl.Options.Comments.ShowAllAuthors = true;
            this.TitleEditControl.Options.Comments.Visibility = DevExpress.XtraRichEdit.RichEditCommentVisibility.Visible;
            this.TitleEditControl.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.TitleEditControl.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.TitleEditControl.Options.MailMerge.KeepLastParagraph = false;
            this.TitleEditControl.Size = new System.Drawing.Size(684, 223);
            this.TitleEditControl.TabIndex = 0;
            // 
            // AttributesTabPage
            // 
            this.AttributesTabPage.Controls.Add(this.AttributesEditControl);
            this.AttributesTabPage.Location = new System.Drawing.Point(4, 22);
            this.AttributesTabPage.Name = "AttributesTabPage";
            this.AttributesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.AttributesTabPage.Size = new System.Drawing.Size(684, 223);
            this.AttributesTabPage.TabIndex = 1;
            this.AttributesTabPage.Text = "Attributes";
            this.AttributesTabPage.UseVisualStyleBackColor = true;
            // 
            // AttributesEditControl
            // 
            this.AttributesEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.AttributesEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributesEditControl.EnableToolTips = true;
            this.AttributesEditControl.Location = new System.Drawing.Point(0, 0);
            this.AttributesEditControl.Name = "AttributesEditControl";
            this.AttributesEditControl.Options.Comments.ShowAllAuthors = true;
            this.AttributesEditControl.Options.Comments.Visibility = DevExpress.XtraRichEdit.RichEditCommentVisibility.Visible;
            this.AttributesEditControl.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.AttributesEditControl.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.AttributesEditControl.Options.MailMerge.KeepLastParagraph = false;
            this.AttributesEditControl.Size = new System.Drawing.Size(684, 223);
            this.AttributesEditControl.TabIndex = 0;
            // 
            // DescriptionTabPage
            // 
            this.DescriptionTabPage.Controls.Add(this.DescriptionEditControl);
            this.DescriptionTabPage.Location = new System.Drawing.Point(4, 22);
            this.DescriptionTabPage.Name = "DescriptionTabPage";
            this.DescriptionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.DescriptionTabPage.Size = new System.Drawing.Size(684, 223);
            this.DescriptionTabPage.TabIndex = 2;
            this.DescriptionTabPage.Text = "Description";
            this.DescriptionTabPage.UseVisualStyleBackColor = true;
            // 
            // DescriptionEditControl
            // 
            this.DescriptionEditControl.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.DescriptionEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionEditControl.EnableToolTips = true;
            this.DescriptionEditControl.Location = new System.Drawing.Point(0, 0);
            this.DescriptionEditControl.Name = "DescriptionEditControl";
            this.DescriptionEditControl.Options.Comments.ShowAllAuthors = true;
            this.DescriptionEditControl.Options.Comments.Visibility = DevExpress.XtraRichEdit.RichEditCommentVisibility.Visible;
            this.DescriptionEditControl.Options.CopyPaste.MaintainDocumentSectionSettings = false;
            this.DescriptionEditControl.Options.Fields.UseCurrentCultureDateTimeFormat = false;
            this.DescriptionEditControl.Options.MailMerge.KeepLastParagraph = false;
            this.DescriptionEditControl.Size = new System.Drawing.Size(684, 223);
            this.DescriptionEditControl.TabIndex = 0;
            // 
            // RawDataTabPage
            // 
            this.RawDataTabPage.Controls.Add(this.RawDataEditControl);
            this.RawDataTabPage.Location = new System.Drawing.Point(4, 22);
            this.RawDataTabPage.Name = "RawDataTabPage";
            this.RawDataTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.RawDataTabPage.Size = new System.Drawing.Size(684, 223);
            this.RawDataTabPage.TabIndex = 3;
            this.RawDataTabPage.Text = "Raw Data";
            this.RawDataTabPage.UseVisualStyleBackColor = true;
            // 
            // EditRawDataDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 310);
            this.Controls.Add(this.RawDataPartsTabControl);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(206, 104);
            this.Name = "EditRawDataDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Text = "Edit Raw Data";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditRawDataDialog_FormClosing);
            this.Load += new System.EventHandler(this.EditRawDataDialog_Load);
            this.Controls.SetChildIndex(this.panelControl1, 0);
            this.Controls.SetChildIndex(this.OkButton, 0);
            this.Controls.SetChildIndex(this.CancelButton, 0);
            this.Controls.SetChildIndex(this.RawDataPartsTabControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.RawDataPartsTabControl.ResumeLayout(false);
            this.TitleTabPage.ResumeLayout(false);
            this.AttributesTabPage.ResumeLayout(false);
            this.DescriptionTabPage.ResumeLayout(false);
            this.RawDataTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
