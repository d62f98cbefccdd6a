/*
 * Dialog that collects the yellow and red threshold factors, which are multiples of the standard
 * deviation.
 */
#region

using System.Windows.Forms;
using BrivoRia.Dialogs;

#endregion

namespace BrivoRia.Output
{
    public partial class StdDevAnalysisDialog : BaseDialog
    {
        public static double DefaultMinFactor = 2.0;
        public static double DefaultMaxFactor = 3.0;

        public StdDevAnalysisDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each read converts the editor's decimal Value to double. For example, the initial 2.0
        /// reads as 2.0.
        /// </summary>
        public double MinFactor
        {
            get { return (double) m_editMinFactor.Value; }
        }

        public double MaxFactor
        {
            get { return (double) m_editMaxFactor.Value; }
        }
    }
}
