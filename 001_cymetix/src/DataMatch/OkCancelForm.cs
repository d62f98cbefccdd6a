/*
 * Dialog base whose Cancel button and Escape key both close it; Escape works because KeyPreview
 * routes keys to the form first.
 */
using System.Windows.Forms;

namespace DataMatch {
    public partial class OkCancelForm : DevExpress.XtraEditors.XtraForm {
        public OkCancelForm() {
            InitializeComponent();
        }

        private void OkCancelForm_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
