/*
 * Lays out a label and four entity-type check boxes, each checked at start.
 */
using System.Windows.Forms;

namespace BrivoRia.Import.Merge
{
    public partial class EntityTypeSelectorControl : DevExpress.XtraEditors.XtraUserControl
    {
        public EntityTypeSelectorControl()
        {
            InitializeComponent();
        }
    }
}
