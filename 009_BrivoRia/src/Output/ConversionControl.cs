using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrivoRia.Converter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

namespace BrivoRia.Output
{
    public class ConversionControl : XtraUserControl
    {
        /// <summary>
        /// Sentinel shown first in both lists; the From and To properties turn it into null and
        /// back.
        /// </summary>
        private const string NoneStr = "<none>";

        private IContainer components;
        private LabelControl labelControl1;
        private ComboBoxEdit FromComboBox;
        private LabelControl labelControl2;
        private ComboBoxEdit ToComboBox;
        protected DXErrorProvider ErrorProvider;

        public event EventHandler ConversionChanged;

        private void OnConversionChanged(EventArgs e)
        {
            EventHandler handler = this.ConversionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public string From
        {
            get
            {
                var result = (string) this.FromComboBox.EditValue;

                // Callers see "no selection" as null, never as the sentinel text.
                return result == NoneStr ? null : result;
            }
            set { this.FromComboBox.EditValue = value ?? NoneStr; }
        }

        public string To
        {
            get
            {
                var result = (string) this.ToComboBox.EditValue;

                return result == NoneStr ? null : result;
            }
            set { this.ToComboBox.EditValue = value ?? NoneStr; }
        }

        public ConversionControl()
        {
            InitializeComponent();
        }

        public bool ValidateUserInput()
        {
            // Only a source without a target is invalid; choosing neither is accepted.
            var invalid = To == null && From != null;

            ErrorProvider.SetError(
                ToComboBox,
                invalid ? "Please specify target measure." : null,
                ErrorType.Warning);

            return !invalid;
        }

        public void BindFromSource()
        {
            this.FromComboBox.Properties.Items.Clear();

            var items = new List<string> {NoneStr};
            items.AddRange(UnitConverter.Units.Select(u => u.UnitName));

            this.FromComboBox.Properties.Items.AddRange(items);
            // Setting From fires EditValueChanged, which rebuilds the To list for the new value.
            this.From = NoneStr;
        }

        private void BindToSource()
        {
            // Read before the list is cleared so a still-allowed target can be restored below.
            var targetValue = To;

            this.ToComboBox.Properties.Items.Clear();

            var items = new List<string> {NoneStr};

            var unit = UnitConverter.Units[this.From];
            // With no unit found for From, only the sentinel is offered and the To box is
            // disabled.
            if (unit == null)
            {
                this.ToComboBox.Properties.Items.AddRange(items);
                this.To = NoneStr;
                this.ToComboBox.Enabled = false;
            }
            else
            {
                items.AddRange(UnitConverter.GetAllowedConversions(unit).Select(u => u.UnitName));

                this.ToComboBox.Properties.Items.AddRange(items);
                // A previous target that is no longer allowed, or was null, falls back to the
                // sentinel.
                this.To = items.Contains(targetValue) ? targetValue : NoneStr;
                this.ToComboBox.Enabled = true;
            }
        }

        private void FromComboBox_EditValueChanged(object sender, EventArgs e)
        {
            BindToSource();

            // Raised after BindToSource so handlers already see the rebuilt To value.
            OnConversionChanged(EventArgs.Empty);
        }

        private void ToComboBox_EditValueChanged(object sender, EventArgs e)
        {
            OnConversionChanged(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelControl1 = new LabelControl();
            this.FromComboBox = new ComboBoxEdit();
            this.labelControl2 = new LabelControl();
            this.ToComboBox = new ComboBoxEdit();
            this.ErrorProvider = new DXErrorProvider(this.components);
            ((ISupportInitialize) this.FromComboBox.Properties).BeginInit();
            ((ISupportInitialize) this.ToComboBox.Properties).BeginInit();
            ((ISupportInitialize) this.ErrorProvider).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(28, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "From:";
            // 
            // FromComboBox
            // 
            this.FromComboBox.Location = new Point(37, 0);
            this.FromComboBox.Name = "FromComboBox";
            this.FromComboBox.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.FromComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.FromComboBox.Size = new Size(150, 20);
            this.FromComboBox.TabIndex = 7;
            this.FromComboBox.EditValueChanged += new EventHandler(this.FromComboBox_EditValueChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new Point(193, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(16, 13);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "To:";
            // 
            // ToComboBox
            // 
            this.ToComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ToComboBox.Location = new Point(215, 0);
            this.ToComboBox.Name = "ToComboBox";
            this.ToComboBox.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.ToComboBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.ToComboBox.Size = new Size(150, 20);
            this.ToComboBox.TabIndex = 8;
            this.ToComboBox.EditValueChanged += new EventHandler(this.ToComboBox_EditValueChanged);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // ConversionControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.FromComboBox);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.ToComboBox);
            this.Name = "ConversionControl";
            this.Size = new Size(365, 20);
            ((ISupportInitialize) this.FromComboBox.Properties).EndInit();
            ((ISupportInitialize) this.ToComboBox.Properties).EndInit();
            ((ISupportInitialize) this.ErrorProvider).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
