/*
 * Edits the output of one node: setting Node shows its name and fills the output box from its
 * Output. The dialog returns the typed format and conversion as entered, and writes nothing back
 * to the node. The caller reads OutputFormatExpression and Conversion after the dialog closes.
 */
using System.Windows.Forms;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Dialogs;
using DevExpress.XtraEditors;

namespace BrivoRia.Output
{
    /// <summary>
    /// The output of a word or pattern in its output column: the format expression written for it
    /// and the conversion applied to it.
    /// </summary>
    public class SetOutputDialog : BaseDialog
    {
        private readonly LabelControl NodeLabel;
        private readonly TextEdit OutputFormatTextEdit;
        private readonly TextEdit ConversionTextEdit;
        private IHierarchyNode node;

        public SetOutputDialog()
        {
            NodeLabel = new LabelControl { Location = new System.Drawing.Point(12, 12), AutoSize = true };
            OutputFormatTextEdit = new TextEdit { Location = new System.Drawing.Point(110, 36), Size = new System.Drawing.Size(260, 20) };
            ConversionTextEdit = new TextEdit { Location = new System.Drawing.Point(110, 62), Size = new System.Drawing.Size(260, 20) };
            Controls.Add(NodeLabel);
            Controls.Add(new LabelControl { Text = "Output:", Location = new System.Drawing.Point(12, 39) });
            Controls.Add(OutputFormatTextEdit);
            Controls.Add(new LabelControl { Text = "Conversion:", Location = new System.Drawing.Point(12, 65) });
            Controls.Add(ConversionTextEdit);
            ClientSize = new System.Drawing.Size(382, 131);
            OkButton.Location = new System.Drawing.Point(214, 96);
            CancelButton.Location = new System.Drawing.Point(295, 96);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Set Output";
        }

        /// <summary>
        /// The word or pattern node; its output is shown for editing.
        /// </summary>
        public IHierarchyNode Node
        {
            get { return node; }
            set
            {
                node = value;
                // A null node clears the label and the output box but leaves the conversion text
                // as it was.
                NodeLabel.Text = value == null ? string.Empty : value.Name;
                OutputFormatTextEdit.Text = value == null ? string.Empty : value.Output;
            }
        }

        public string OutputFormatExpression
        {
            // Returned exactly as typed, without trimming.
            get { return OutputFormatTextEdit.Text; }
        }

        public string Conversion
        {
            get { return ConversionTextEdit.Text; }
            // The conversion is not taken from the node, so the caller sets it separately.
            set { ConversionTextEdit.Text = value; }
        }
    }
}
