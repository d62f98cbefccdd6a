#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#endregion

namespace BrivoRia.Output
{
    partial class StdDevAnalysisDialog
    {
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            m_editMinFactor = new CalcEdit();
            m_editMaxFactor = new CalcEdit();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            ((ISupportInitialize)ErrorProvider).BeginInit();
            ((ISupportInitialize)m_editMinFactor.Properties).BeginInit();
            ((ISupportInitialize)m_editMaxFactor.Properties).BeginInit();
            SuspendLayout();
            // 
            // OkButton
            // 
            OkButton.Location = new Point(104, 104);
            OkButton.Size = new Size(78, 22);
            // 
            // CancelButton
            // 
            CancelButton.Location = new Point(186, 104);
            CancelButton.Size = new Size(79, 22);
            // 
            // m_editMinFactor
            // 
            m_editMinFactor.EditValue = new decimal(new int[] { 20, 0, 0, 65536 });
            m_editMinFactor.Location = new Point(151, 22);
            m_editMinFactor.Name = "m_editMinFactor";
            m_editMinFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_editMinFactor.Properties.Mask.EditMask = "n3";
            m_editMinFactor.Properties.Precision = 2;
            m_editMinFactor.Size = new Size(100, 20);
            m_editMinFactor.TabIndex = 2;
            // 
            // m_editMaxFactor
            // 
            m_editMaxFactor.EditValue = new decimal(new int[] { 30, 0, 0, 65536 });
            m_editMaxFactor.Location = new Point(151, 58);
            m_editMaxFactor.Name = "m_editMaxFactor";
            m_editMaxFactor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_editMaxFactor.Properties.Mask.EditMask = "n3";
            m_editMaxFactor.Properties.Precision = 2;
            m_editMaxFactor.Size = new Size(100, 20);
            m_editMaxFactor.TabIndex = 3;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.BackColor = Color.FromArgb(255, 255, 128);
            labelControl1.LineVisible = true;
            labelControl1.Location = new Point(22, 25);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(110, 13);
            labelControl1.TabIndex = 4;
            labelControl1.Text = "Yellow threshold factor";
            labelControl1.ToolTip = "Any attribute value declinated from expected value of the sample \r\nmore than the factor times standard deviation\r\nis marked with yellow color.";
            // 
            // labelControl2
            // 
            labelControl2.Appearance.BackColor = Color.FromArgb(255, 192, 192);
            labelControl2.LineVisible = true;
            labelControl2.Location = new Point(22, 61);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(99, 13);
            labelControl2.TabIndex = 5;
            labelControl2.Text = "Red threshold factor";
            labelControl2.ToolTip = "Any attribute value declinated from expected value of the sample\r\n more than the factor times standard deviation \r\n is marked with red color.";
            // 
            // StdDevAnalysisDialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(277, 138);
            Controls.Add(labelControl2);
            Controls.Add(labelControl1);
            Controls.Add(m_editMaxFactor);
            Controls.Add(m_editMinFactor);
            MinimumSize = new Size(206, 104);
            Name = "StdDevAnalysisDialog";
            Text = "Attribute range calculation customization";
            Controls.SetChildIndex(OkButton, 0);
            Controls.SetChildIndex(CancelButton, 0);
            Controls.SetChildIndex(m_editMinFactor, 0);
            Controls.SetChildIndex(m_editMaxFactor, 0);
            Controls.SetChildIndex(labelControl1, 0);
            Controls.SetChildIndex(labelControl2, 0);
            ((ISupportInitialize)ErrorProvider).EndInit();
            ((ISupportInitialize)m_editMinFactor.Properties).EndInit();
            ((ISupportInitialize)m_editMaxFactor.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        private CalcEdit m_editMinFactor;
        private CalcEdit m_editMaxFactor;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
    }
}
