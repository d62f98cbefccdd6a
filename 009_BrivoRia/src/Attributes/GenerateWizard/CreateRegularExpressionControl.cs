/*
 * User control that lays out an attribute text box, a read-only grid of attribute values and a
 * Generate button.
 */
using System.Windows.Forms;

namespace BrivoRia.Attributes.GenerateWizard {
    public partial class CreateRegularExpressionControl : UserControl {
        public CreateRegularExpressionControl() {
            InitializeComponent();
        }
    }
}
