/*
 * Hosts the tip control as a modal dialog and turns its user-level choice into a dialog result
 * plus the ToLaunchWizard flag. Choosing a level stores the flag and sets DialogResult to OK. The
 * Close button closes without a choice, which leaves ToLaunchWizard false. The "show at startup"
 * check box loads from and writes back to the licensing registration each time it changes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.XtraEditors;

namespace BrivoRia.Core.SplashScreen
{
    /// <summary>
    /// Представляет диалоговое окно с советом
    /// </summary>
    public partial class TipOfTheDayForm : XtraForm
    {
        #region Поля
        /// <summary>
        /// Set only by a level choice; it stays false when the dialog is closed any other way.
        /// </summary>
        private Boolean _toLaunchWizard;
        #endregion

        #region Конструкторы

        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public TipOfTheDayForm()
        {
            InitializeComponent();
            this.Text = "Совет дня для: " + Licensing.Registration.ProductName;
            Licensing.Registration regManager = new Licensing.Registration();
            // The check box is filled before any user interaction, so its state starts from the
            // stored setting.
            _showTipCheckEdit.Checked = regManager.ShowTips;
            tipOfTheDayControl.OnUserLevelDetermined += new TipOfTheDayControl.OnUserLevelDeterminedDelegate(tipOfTheDayControl_OnUserLevelDetermined);
        }

        #endregion

        #region Свойства

        public Boolean ToLaunchWizard
        {
            get { return _toLaunchWizard; }
        }

        public Boolean EnableUserLevelButtons
        {
            get { return tipOfTheDayControl.EnableUserLevelButtons; }
            set { tipOfTheDayControl.EnableUserLevelButtons = value; }
        }
        #endregion

        #region Обработчики
        void tipOfTheDayControl_OnUserLevelDetermined(bool toLaunchWizard)
        {
            _toLaunchWizard = toLaunchWizard;
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK, which
            // tells the caller that ToLaunchWizard is meaningful.
            DialogResult = DialogResult.OK;
        }
        void _closeButton_Click(object sender, EventArgs e)
        {
            // For a modal form this ends the dialog with DialogResult.Cancel, and ToLaunchWizard
            // keeps its previous value.
            Close();
        }
        void _showTipCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // A fresh Registration is created on every toggle, so each change is written
            // immediately rather than on close.
            Licensing.Registration regManager = new Licensing.Registration();
            regManager.ShowTips = _showTipCheckEdit.Checked;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Производит очистку ресурсов
        /// </summary>
        /// <param name="disposing">Значение булевского типа описывающее производить или нет очистку управляемых ресурсов</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
