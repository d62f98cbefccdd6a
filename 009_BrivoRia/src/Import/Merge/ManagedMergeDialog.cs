/*
 * Dialog that fills its client area with the merge control and hides the inherited OK and Cancel
 * buttons.
 */
using System.Data.SqlClient;
using BrivoRia.Converter;
using BrivoRia.Dialogs;
using BrivoRia.Core;

namespace BrivoRia.Import.Merge
{
    public partial class ManagedMergeDialog : BaseDialog
    {
        public ManagedMergeDialog()
        {
            InitializeComponent();
        }
    }
}
