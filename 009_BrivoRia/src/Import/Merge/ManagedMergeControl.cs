using System.Data.SqlClient;
using BrivoRia.Common;
using BrivoRia.Core;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Core.Merge;
using BrivoRia.Dialogs;
using BrivoRia.Dialogs.Interfaces;
using BrivoRia.Import.Export;

namespace BrivoRia.Import.Merge
{
    public partial class ManagedMergeControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Wizard order follows Pages: welcome, merge mode, entity types, source choice, entities,
        /// completion.
        /// </summary>
        public ManagedMergeControl()
        {
            InitializeComponent();
        }
    }
}
