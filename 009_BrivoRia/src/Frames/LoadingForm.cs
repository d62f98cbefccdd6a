using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace BrivoRia.Frames
{
    /// <summary>
    /// Форма, отображающая, что происходит загрузка
    /// </summary>
    public partial class LoadingForm : Form
    {
        #region .ctor
        public LoadingForm()
        {
            // Layout, top-most placement and the wait cursor all come from the designer part.
            InitializeComponent();
        }
        #endregion
    }
}
