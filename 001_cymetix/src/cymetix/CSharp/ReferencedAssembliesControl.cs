/*
 * Mirrors a C# project's ReferencedAssemblies collection in a list box and edits that collection
 * directly. Setting CShapProject, adding and removing each change the collection first and then
 * rebuild the list with refreshList, so the box is only a copy of the collection.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace cymetix.CSharp
{
    /// <summary>
    /// Lists the assemblies a C# project compiles against and lets the user add and remove them.
    /// </summary>
    public class ReferencedAssembliesControl : XtraUserControl
    {
        /// <summary>
        /// Null until set; while it is null the list stays empty and both buttons do nothing.
        /// </summary>
        private CSharpProject cShapProject;
        private readonly ListBox assembliesListBox = new ListBox();
        private readonly SimpleButton addSimpleButton = new SimpleButton();
        private readonly SimpleButton removeSimpleButton = new SimpleButton();

        public ReferencedAssembliesControl()
        {
            Panel buttonsPanel = new Panel();
            buttonsPanel.Dock = DockStyle.Bottom;
            buttonsPanel.Height = 30;
            addSimpleButton.Text = "Add...";
            addSimpleButton.Dock = DockStyle.Left;
            addSimpleButton.Click += addSimpleButton_Click;
            removeSimpleButton.Text = "Remove";
            removeSimpleButton.Dock = DockStyle.Left;
            removeSimpleButton.Click += removeSimpleButton_Click;
            // Docking lays controls out from the last added to the first, so Add, added last,
            // takes the left edge and Remove sits to its right.
            buttonsPanel.Controls.Add(removeSimpleButton);
            buttonsPanel.Controls.Add(addSimpleButton);
            assembliesListBox.Dock = DockStyle.Fill;
            Controls.Add(assembliesListBox);
            // The panel is added after the list, so it is docked first and claims the bottom 30
            // pixels before the list fills the rest.
            Controls.Add(buttonsPanel);
        }

        public CSharpProject CShapProject
        {
            get { return cShapProject; }
            set
            {
                cShapProject = value;
                refreshList();
            }
        }

        private void refreshList()
        {
            // Clears before refilling, so removed paths also leave the box.
            assembliesListBox.Items.Clear();
            if (cShapProject != null)
            {
                foreach (string assembly in cShapProject.ReferencedAssemblies)
                {
                    assembliesListBox.Items.Add(assembly);
                }
            }
        }

        private void addSimpleButton_Click(object sender, EventArgs e)
        {
            if (cShapProject == null)
            {
                return;
            }
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "assemblies (*.dll)|*.dll";
                // A path already in the collection is not added twice; what counts as equal is
                // decided by that collection's Contains.
                if (dialog.ShowDialog(this) == DialogResult.OK && !cShapProject.ReferencedAssemblies.Contains(dialog.FileName))
                {
                    cShapProject.ReferencedAssemblies.Add(dialog.FileName);
                    refreshList();
                }
            }
        }

        private void removeSimpleButton_Click(object sender, EventArgs e)
        {
            if (cShapProject != null && assembliesListBox.SelectedItem != null)
            {
                // The selected item is the stored path itself, so its text finds the matching
                // entry.
                cShapProject.ReferencedAssemblies.Remove((string)assembliesListBox.SelectedItem);
                refreshList();
            }
        }
    }
}
