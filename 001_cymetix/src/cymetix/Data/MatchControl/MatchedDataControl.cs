/*
 * Thin grid host; the designer part binds MatchVirtualList to the grid, clearing columns on each
 * assignment.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace cymetix.Data.MatchControl
{
    public partial class MatchedDataControl : DevExpress.XtraEditors.XtraUserControl
    {
        public MatchedDataControl()
        {
            InitializeComponent();
        }
    }
}
