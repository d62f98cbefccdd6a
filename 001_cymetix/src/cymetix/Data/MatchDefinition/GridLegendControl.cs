using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace cymetix.Data.MatchDefinition
{
    /// <summary>
    /// Explains the colours of the field grids: cells on DiffTypesColor hold a column whose type
    /// differs between the data sources.
    /// </summary>
    public class GridLegendControl : XtraUserControl
    {
        public static readonly Color DiffTypesColor = Color.FromArgb(255, 200, 200);

        public GridLegendControl()
        {
            Panel colorPanel = new Panel();
            colorPanel.BackColor = DiffTypesColor;
            colorPanel.BorderStyle = BorderStyle.FixedSingle;
            colorPanel.Location = new Point(8, 12);
            colorPanel.Size = new Size(20, 20);
            LabelControl label = new LabelControl();
            label.Text = "The column type differs between the data sources";
            label.Location = new Point(36, 15);
            Controls.Add(colorPanel);
            Controls.Add(label);
            Height = 47;
        }
    }
}
