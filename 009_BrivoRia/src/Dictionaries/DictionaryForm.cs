using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BrivoRia.Dictionaries
{
    /// <summary>
    /// The dictionaries of the current project in a window of their own.
    /// </summary>
    public class DictionaryForm : XtraForm
    {
        public DictionaryForm()
        {
            var dictionaryControl = new DictionaryControl { Dock = DockStyle.Fill };
            Controls.Add(dictionaryControl);
            ClientSize = new System.Drawing.Size(900, 600);
            Text = "Dictionaries";
            Shown += (sender, e) => dictionaryControl.Activated();
        }
    }
}
