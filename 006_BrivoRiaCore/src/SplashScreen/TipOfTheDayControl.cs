/*
 * Shows the tip-of-the-day panel: a random tip at start, previous/next paging through the
 * TipOfTheDay object, a help button, and two user-level buttons. The host learns the chosen level
 * only through the OnUserLevelDetermined delegate field: the beginner button reports true and the
 * colleague button reports false. EnableUserLevelButtons must be set to make those two buttons
 * clickable, since its setter is what changes their Enabled state.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Core.SplashScreen
{
    /// <summary>
    /// Представляет элемент управления, отображающий текст в соответствии с ролью пользователя
    /// </summary>
    public partial class TipOfTheDayControl : XtraUserControl
    {
        public delegate void OnUserLevelDeterminedDelegate(Boolean toLaunchWizard);

        #region Поля

        private Boolean _enableUserLevelButtons;
        /// <summary>
        /// Public delegate field rather than an event, so subscribers add handlers with += and any
        /// caller can also overwrite or invoke it; it stays null until someone subscribes.
        /// </summary>
        public OnUserLevelDeterminedDelegate OnUserLevelDetermined;
        private TipOfTheDay _TipOfTheDay = new TipOfTheDay();

        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор по умолчанию TipOfTheDayControl
        /// </summary>
        public TipOfTheDayControl()
        {
            InitializeComponent();
            _textLabel.Text = TipOfTheDay.GetRandomTip();
            // The colleague caption is built at run time from the registered product name,
            // replacing the designer text.
            _colleagueButton.Text = "Вы работаете в программе "
                + Licensing.Registration.ProductName + fmtCons.approxEqual;
        }

        #endregion

        #region Свойства

        public TipOfTheDay TipOfTheDay
        {
            get { return _TipOfTheDay; }
            set { _TipOfTheDay = value; }
        }

        /// <summary>
        /// Получает или задает показывать или не показывать кнопки уровня пользователя при запуске
        /// </summary>
        public Boolean EnableUserLevelButtons
        {
            get { return _enableUserLevelButtons; }
            // Keeps the backing field and both level buttons in step, so reading the property
            // reports what the buttons actually show.
            set
            {
                _enableUserLevelButtons = value;
                _beginnerButton.Enabled = value;
                _colleagueButton.Enabled = value;
            }
        }

        #endregion

        #region Обработчики

        private void _onHelpButtonClick(object sender, EventArgs e)
        {
            // Only the file-name part of HelpNamespace is passed on, so any directory in that
            // setting is dropped before the help contents page is opened.
            String helpFileName = System.IO.Path.GetFileName(_helpProvider.HelpNamespace);
            Help.ShowHelp(this, helpFileName, HelpNavigator.TableOfContents);
        }

        private void _onWizardButtonClick(object sender, EventArgs e)
        {
        }

        private void _onExamplesButtonClick(object sender, EventArgs e)
        {
        }

        private void _onOpenNextTipButtonClick(object sender, EventArgs e)
        {
            // Paging uses the instance held in the TipOfTheDay property, so a host that assigns
            // its own instance controls the sequence shown.
            _textLabel.Text = TipOfTheDay.NextTip();
        }

        private void _onOpenPreviousTipButtonClick(object sender, EventArgs e)
        {
            _textLabel.Text = TipOfTheDay.PreviousTip();
        }

        private void _onColleagueButtonClick(object sender, EventArgs e)
        {
            // The null check avoids a NullReferenceException when nobody has subscribed; the click
            // is then ignored.
            if (OnUserLevelDetermined != null)
            {
                OnUserLevelDetermined(false);
            }
        }

        private void _onBeginnerButtonClick(object sender, EventArgs e)
        {
            if (OnUserLevelDetermined != null)
            {
                // True asks the host to launch the wizard; the colleague button passes false.
                OnUserLevelDetermined(true);
            }
        }

        private void _onSizeChanged(object sender, EventArgs e)
        {
            // Splits the combined width evenly. For example, 420 + 369 = 789 gives the beginner
            // button 394 (integer division), and the fill-docked colleague button takes the
            // remaining width.
            int buttonsWidth = _beginnerButton.Width + _colleagueButton.Width;
            _beginnerButton.Width = buttonsWidth / 2;
        }
        #endregion

        #region Методы
        /// <summary>
        /// Производит очистку ресурсов
        /// </summary>
        /// <param name="disposing">Значение булевского типа описывающее производить или нет очистку управляемых ресурсов</param>
        protected override void Dispose(Boolean disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not from the
            // finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
