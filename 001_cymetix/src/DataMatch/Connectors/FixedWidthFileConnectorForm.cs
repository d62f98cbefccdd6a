/*
 * Wraps a fixed-width schema editor in an OK/Cancel dialog and exposes the file it defines. OK
 * succeeds only when that file exists, or, when ForExport is set, when its folder exists.
 */
using System;
using System.IO;
using System.Windows.Forms;

using cymetix.Data.FixedWidth;

using gardelio;

namespace DataMatch.Connectors {
  public partial class FixedWidthFileConnectorForm : OkCancelForm {
    bool forExport = false;

    public FixedWidthFileConnectorForm() {
      InitializeComponent();
    }

    public FixedWidthFileConnectorForm(string fileName) : this() {
      // A name like "out" becomes "out.prn" in the export folder, and a name ending in "." is kept
      // as is.
      if (!fileName.EndsWith(".")) fileName = fileName + ".prn";
      fileName = System.IO.Path.Combine(App.Paths.Export, fileName);
      schemaDefinitionControl.FixedWidthFile = new FixedWidthFile(fileName, true, true);
    }

    public FixedWidthFile FixedWidthFile {
      get { return schemaDefinitionControl.FixedWidthFile; }
    }

    public bool ForExport {
      get { return forExport; }
      set { forExport = value; }
    }

    private void ok_SimpleButton_Click(object sender, EventArgs e) {
      DialogResult = DialogResult.None;
      if (FixedWidthFile != null) {
        if (!ForExport) {
          if (File.Exists(FixedWidthFile.FileName)) DialogResult = DialogResult.OK;
        } else if (Directory.Exists(System.IO.Path.GetDirectoryName(FixedWidthFile.FileName))) {
          DialogResult = DialogResult.OK;
        }
      }
    }
  }
}
