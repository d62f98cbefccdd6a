using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Import.Merge
{
    /// <summary>
    /// First page of the merge wizard: the file of the project to take data from.
    /// </summary>
    public class SelectSourceFileControl : XtraUserControl
    {
        private LabelControl FileLabel;
        private ButtonEdit FileButtonEdit;

        public SelectSourceFileControl()
        {
            FileLabel = new LabelControl { Text = "Project file:", Location = new System.Drawing.Point(6, 9) };
            FileButtonEdit = new ButtonEdit
            {
                Location = new System.Drawing.Point(80, 6),
                Size = new System.Drawing.Size(300, 20),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right
            };
            FileButtonEdit.ButtonClick += FileButtonEdit_ButtonClick;
            // The size comes first: the anchored file box keeps its distance to the edges it has when
            // it is added.
            Size = new System.Drawing.Size(386, 32);
            Controls.Add(FileLabel);
            Controls.Add(FileButtonEdit);
        }

        private void FileButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "xml file (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    FileButtonEdit.Text = dialog.FileName;
                }
            }
        }
    }
}
