/*
 * Hosts the merge wizard, whose pages run welcome, merge mode, entity types, source, entities,
 * then completion.
 */
using System.Data.SqlClient;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Dialogs;

namespace BrivoRia.Import.Merge
{
    public partial class ManagedMergeControl : DevExpress.XtraEditors.XtraUserControl
    {
        public ManagedMergeControl()
        {
            InitializeComponent();
        }
    }
}
