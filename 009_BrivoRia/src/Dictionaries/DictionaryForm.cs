using System.Windows.Forms;
using BrivoRia.Hierarchy;
using DevExpress.XtraEditors;

namespace BrivoRia.Dictionaries
{
    /// <summary>
    /// The dictionaries of the current project in a window of their own, beside the hierarchy tree:
    /// words dragged from it are dropped on the tree, and the words the tree adds to an attribute
    /// are kept for Undo and Redo.
    /// </summary>
    public class DictionaryForm : XtraForm
    {
        public DictionaryForm(DefinitionHierarchyTreeControl hierarchyTree)
        {
            var dictionaryControl = new DictionaryControl { Dock = DockStyle.Fill };
            dictionaryControl.OnTreeListDragAndDrop = hierarchyTree.TreeListDoDragDrop;
            hierarchyTree.OnWordsAddedToAttribute += dictionaryControl.DictionaryControl_OnWordsAddedToAttribute;
            FormClosed += (sender, e) => hierarchyTree.OnWordsAddedToAttribute -= dictionaryControl.DictionaryControl_OnWordsAddedToAttribute;
            Controls.Add(dictionaryControl);
            ClientSize = new System.Drawing.Size(900, 600);
            Text = "Dictionaries";
            Shown += (sender, e) => dictionaryControl.Activated();
        }
    }
}
