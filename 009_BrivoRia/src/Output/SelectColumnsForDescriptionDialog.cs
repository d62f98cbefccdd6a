/*
 * Hosts the column-selection control and passes its two column lists straight through to it, so
 * callers set and read them on the dialog; closing the form saves the current output settings.
 */
using BrivoRia.Core.Entities.Data;
using BrivoRia.Dialogs;
using System.Collections.Generic;

namespace BrivoRia.Output
{
    public partial class SelectColumnsForDescriptionDialog : BaseDialog
    {
        public SelectColumnsForDescriptionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both properties read and write the hosted control directly; the dialog keeps no list of
        /// its own.
        /// </summary>
        public List<OutputColumnForDescription> OutputColumnsForDescription
        {
            get { return SelectColumnsForDescriptionControl.OutputColumnsForDescription; }
            set { SelectColumnsForDescriptionControl.OutputColumnsForDescription = value; }
        }

        public List<OutputColumnForDescription> ItemCategoryColumns
        {
            get { return SelectColumnsForDescriptionControl.ItemCategoryColumns; }
            set { SelectColumnsForDescriptionControl.ItemCategoryColumns = value; }
        }

        /// <summary>
        /// Runs on any close, by OK or Cancel, so the save does not depend on the dialog result.
        /// </summary>
        private void SelectColumnsForDescriptionDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            BrivoRia.Core.Settings.OutputSettings.Current.Save();
        }
    }
}
