/*
 * Hosts a grid control whose main view is an XtraGridModified, plus a two-item context menu whose
 * click handlers have empty bodies.
 */
using System;
using System.Windows.Forms;

namespace cymetix.GridModified
{
	public partial class TestForm_DoNotDelete : DevExpress.XtraEditors.XtraForm
	{
		public TestForm_DoNotDelete()
		{
			InitializeComponent();
		}

		private void phraseSearchToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}
	}
}
