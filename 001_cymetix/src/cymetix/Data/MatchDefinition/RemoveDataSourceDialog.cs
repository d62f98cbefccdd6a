/*
 * Shows a modal list of data sources with check boxes. The caller fills the public dataSources
 * list before the form loads, and the Load handler turns each item into a checked list entry. On
 * closing, each entry's check is copied back into IsSelected by position, whichever button closed
 * the form.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace cymetix.Data.MatchDefinition
{
    /// <summary>
    /// Lets the user tick the data sources to take out of the project.
    /// </summary>
    public class RemoveDataSourceDialog : DataMatch.OkCancelForm
    {
        public class DataSourceItem
        {
            public int DataSourceId { get; set; }
            public bool IsSelected { get; set; }
            public string DataSourceName { get; set; }
            public string ShortDescription { get; set; }
        }

        public readonly List<DataSourceItem> dataSources = new List<DataSourceItem>();
        private readonly CheckedListBox dataSourcesCheckedListBox = new CheckedListBox();

        public RemoveDataSourceDialog()
        {
            Text = "Remove data sources";
            dataSourcesCheckedListBox.Location = new Point(12, 12);
            dataSourcesCheckedListBox.Size = new Size(474, 300);
            dataSourcesCheckedListBox.CheckOnClick = true;
            Controls.Add(dataSourcesCheckedListBox);
            // Giving the OK button a DialogResult makes clicking it close the modal form with
            // DialogResult.OK.
            ok_SimpleButton.DialogResult = DialogResult.OK;
            Load += delegate
            {
                foreach (DataSourceItem item in dataSources)
                {
                    // An item with a short description shows as its name followed by the
                    // description in parentheses; without one, only the name is shown.
                    string text = string.IsNullOrEmpty(item.ShortDescription) ? item.DataSourceName : item.DataSourceName + " (" + item.ShortDescription + ")";
                    dataSourcesCheckedListBox.Items.Add(text, item.IsSelected);
                }
            };
            FormClosing += delegate
            {
                for (int i = 0; i < dataSources.Count && i < dataSourcesCheckedListBox.Items.Count; i++)
                {
                    dataSources[i].IsSelected = dataSourcesCheckedListBox.GetItemChecked(i);
                }
            };
        }
    }
}
