// Stands in for DevExpress.XtraCharts (DevExpress WinForms charts): a plain chart control that keeps its series, points,
// diagram and titles as they are set, and draws the points of its series simply (bars, lines or a pie).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        Bar,
        StackedBar,
        FullStackedBar,
        Line,
        Pie,
        Pie3D,
        Doughnut,
        Area
    }

    public enum ScaleType
    {
        Auto,
        Qualitative,
        Numerical,
        DateTime
    }

    public enum PieSweepDirection
    {
        Counterclockwise,
        Clockwise
    }

    public enum LegendAlignmentVertical
    {
        Top,
        TopOutside,
        Center,
        Bottom,
        BottomOutside
    }

    public enum PaletteScaleMode
    {
        Repeat,
        Extrapolate
    }

    public class ChartElementCollection<T> : Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                Add(item);
            }
        }
    }

    public class SeriesPoint
    {
        public SeriesPoint(string argument, params double[] values)
        {
            Argument = argument;
            Values = values;
        }

        /// <summary>
        /// An argument of any kind (text, number, date); arrays among the values are taken item by item.
        /// </summary>
        public SeriesPoint(object argument, params object[] values)
        {
            Argument = Convert.ToString(argument);
            var numbers = new List<double>();
            foreach (object value in values)
            {
                var array = value as Array;
                if (array != null)
                {
                    numbers.AddRange(array.Cast<object>().Select(Convert.ToDouble));
                }
                else
                {
                    numbers.Add(Convert.ToDouble(value));
                }
            }
            Values = numbers.ToArray();
        }

        public string Argument { get; set; }

        public double[] Values { get; set; }
    }

    public class SeriesPointCollection : ChartElementCollection<SeriesPoint>
    {
    }

    public class ValueDataMemberCollection : ChartElementCollection<string>
    {
    }

    public class SeriesViewBase : ISupportInitialize
    {
        public Color Color { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class BarSeriesView : SeriesViewBase
    {
        public double BarWidth { get; set; }
    }

    public class FullStackedBarSeriesView : BarSeriesView
    {
    }

    public class LineSeriesView : SeriesViewBase
    {
    }

    public class PieSeriesView : SeriesViewBase
    {
        public double SizeAsPercentage { get; set; }

        public PieSweepDirection SweepDirection { get; set; }
    }

    public class Pie3DSeriesView : PieSeriesView
    {
    }

    public class SeriesLabelBase : ISupportInitialize
    {
        public string TextPattern { get; set; }

        public bool Antialiasing { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class FullStackedBarSeriesLabel : SeriesLabelBase
    {
    }

    public class SeriesBase
    {
        public SeriesViewBase View { get; set; }
    }

    public class Series : SeriesBase, ISupportInitialize
    {
        public Series()
        {
            Points = new SeriesPointCollection();
            ValueDataMembers = new ValueDataMemberCollection();
            ShowInLegend = true;
            View = new BarSeriesView();
        }

        public Series(string name, ViewType viewType)
            : this()
        {
            Name = name;
            View = CreateView(viewType);
        }

        public string Name { get; set; }

        public SeriesPointCollection Points { get; private set; }

        public object DataSource { get; set; }

        public string ArgumentDataMember { get; set; }

        public ValueDataMemberCollection ValueDataMembers { get; private set; }

        public ScaleType ArgumentScaleType { get; set; }

        public ScaleType ValueScaleType { get; set; }

        public SeriesLabelBase Label { get; set; }

        public DefaultBoolean LabelsVisibility { get; set; } = DefaultBoolean.Default;

        /// <summary>
        /// ShowInLegend, LegendTextPattern and the Label's TextPattern are stored only: every shown
        /// series gets a legend entry and labels are formatted as whole numbers, unlike DevExpress,
        /// which obeys them.
        /// </summary>
        public bool ShowInLegend { get; set; }

        public string LegendText { get; set; }

        public string LegendTextPattern { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// The points to show: those bound from the data source's rows, else the points added.
        /// </summary>
        internal IList<SeriesPoint> GetShownPoints()
        {
            // Only a DataTable source binds here, and only the first value data member is read,
            // with DBNull taken as 0; DevExpress also binds other lists and reads every value data
            // member.
            var table = DataSource as DataTable;
            if (table == null || string.IsNullOrEmpty(ArgumentDataMember) || ValueDataMembers.Count == 0)
            {
                return Points;
            }
            return table.Rows.Cast<DataRow>()
                .Select(row => new SeriesPoint(row[ArgumentDataMember], row[ValueDataMembers[0]] is DBNull ? 0 : row[ValueDataMembers[0]]))
                .ToList();
        }

        /// <summary>
        /// StackedBar and Area fall to the default here and Doughnut shares the pie view, so they
        /// draw as plain bars and a full pie, unlike DevExpress, which has its own stacked bar,
        /// area and doughnut views.
        /// </summary>
        private static SeriesViewBase CreateView(ViewType viewType)
        {
            switch (viewType)
            {
                case ViewType.FullStackedBar:
                    return new FullStackedBarSeriesView();
                case ViewType.Line:
                    return new LineSeriesView();
                case ViewType.Pie:
                case ViewType.Doughnut:
                    return new PieSeriesView();
                case ViewType.Pie3D:
                    return new Pie3DSeriesView();
                default:
                    return new BarSeriesView();
            }
        }
    }

    public class SeriesCollection : ChartElementCollection<Series>
    {
        private readonly ChartControl chart;

        internal SeriesCollection(ChartControl chart)
        {
            this.chart = chart;
        }

        protected override void InsertItem(int index, Series item)
        {
            base.InsertItem(index, item);
            chart.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            chart.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            chart.Invalidate();
        }
    }

    public class ChartTitle : ISupportInitialize
    {
        public string Text { get; set; }

        public Font Font { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
    }

    public class WholeRange
    {
        public bool AutoSideMargins { get; set; }

        public double SideMarginsValue { get; set; }
    }

    /// <summary>
    /// The part of an axis that is shown; the other arguments are scrolled out of view.
    /// </summary>
    public class VisualRange
    {
        public object MinValue { get; private set; }

        public object MaxValue { get; private set; }

        public void SetMinMaxValues(object minValue, object maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }
    }

    public class AxisLabel
    {
        public int MaxWidth { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            Title = new AxisTitle();
            WholeRange = new WholeRange();
            VisualRange = new VisualRange();
            Label = new AxisLabel();
        }

        public AxisTitle Title { get; private set; }

        public WholeRange WholeRange { get; private set; }

        public VisualRange VisualRange { get; private set; }

        public AxisLabel Label { get; private set; }

        public string VisibleInPanesSerializable { get; set; }
    }

    public class AxisX : Axis
    {
    }

    public class AxisY : Axis
    {
    }

    public abstract class Diagram : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class XYDiagram : Diagram
    {
        public XYDiagram()
        {
            AxisX = new AxisX();
            AxisY = new AxisY();
        }

        public AxisX AxisX { get; private set; }

        public AxisY AxisY { get; private set; }

        public bool EnableAxisXScrolling { get; set; }

        public bool EnableAxisXZooming { get; set; }

        public bool EnableAxisYScrolling { get; set; }

        public bool EnableAxisYZooming { get; set; }
    }

    public class Legend
    {
        public LegendAlignmentVertical AlignmentVertical { get; set; }
    }

    public class ChartText
    {
        public string Text { get; set; }
    }

    public class PaletteEntry
    {
        public PaletteEntry(Color color, Color color2)
        {
            Color = color;
            Color2 = color2;
        }

        public Color Color { get; private set; }

        public Color Color2 { get; private set; }
    }

    public class Palette
    {
        public Palette(string name, PaletteScaleMode scaleMode, PaletteEntry[] entries)
        {
            Name = name;
            ScaleMode = scaleMode;
            Entries = entries;
        }

        public string Name { get; private set; }

        public PaletteScaleMode ScaleMode { get; private set; }

        public PaletteEntry[] Entries { get; private set; }
    }

    public class PaletteRepository : Dictionary<string, Palette>
    {
    }

    public class AxisLabelItem
    {
        public string Text { get; set; }
    }

    public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);

    public class CustomDrawAxisLabelEventArgs : EventArgs
    {
        public CustomDrawAxisLabelEventArgs(AxisLabelItem item)
        {
            Item = item;
        }

        public AxisLabelItem Item { get; private set; }
    }

    /// <summary>
    /// A chart: titles over the points of its series, drawn as bars, lines or a pie, with a legend of the series.
    /// </summary>
    public class ChartControl : Control, ISupportInitialize
    {
        private static readonly Color[] DefaultColors = { Color.SteelBlue, Color.DarkOrange, Color.ForestGreen, Color.Firebrick, Color.MediumPurple, Color.SaddleBrown, Color.HotPink, Color.Gray };

        public ChartControl()
        {
            Series = new SeriesCollection(this);
            SeriesTemplate = new SeriesBase();
            Titles = new ChartElementCollection<ChartTitle>();
            Legend = new Legend();
            EmptyChartText = new ChartText();
            SmallChartText = new ChartText();
            PaletteRepository = new PaletteRepository();
            Diagram = new XYDiagram();
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
        }

        public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;

        public SeriesCollection Series { get; private set; }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                Series.AddRange(value);
            }
        }

        public SeriesBase SeriesTemplate { get; private set; }

        public Diagram Diagram { get; set; }

        public ChartElementCollection<ChartTitle> Titles { get; private set; }

        public Legend Legend { get; private set; }

        public ChartText EmptyChartText { get; private set; }

        /// <summary>
        /// SmallChartText, the axis titles and the Y axis are never drawn here, unlike DevExpress.
        /// </summary>
        public ChartText SmallChartText { get; private set; }

        public string PaletteName { get; set; }

        public PaletteRepository PaletteRepository { get; private set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle area = ClientRectangle;
            foreach (ChartTitle title in Titles.Where(t => !string.IsNullOrEmpty(t.Text)))
            {
                Font font = title.Font ?? Font;
                Size size = TextRenderer.MeasureText(title.Text, font);
                TextRenderer.DrawText(g, title.Text, font, new Rectangle(area.X, area.Y, area.Width, size.Height), ForeColor, TextFormatFlags.HorizontalCenter);
                area.Y += size.Height;
                area.Height -= size.Height;
            }
            var shown = Series.Select(s => new { Series = s, Points = s.GetShownPoints() }).Where(s => s.Points.Count > 0).ToList();
            if (shown.Count == 0)
            {
                if (!string.IsNullOrEmpty(EmptyChartText.Text))
                {
                    TextRenderer.DrawText(g, EmptyChartText.Text, Font, area, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }
                return;
            }
            int legendWidth = Math.Min(area.Width / 3, 160);
            // The legend is always a column at the right, up to 160 pixels wide, whatever
            // Legend.AlignmentVertical says, unlike DevExpress, which places it by that setting.
            var legend = new Rectangle(area.Right - legendWidth, area.Y, legendWidth, area.Height);
            area.Width -= legendWidth;
            area.Inflate(-8, -8);
            if (area.Width <= 10 || area.Height <= 10)
            {
                return;
            }
            // Only the first shown series is drawn when it is a pie, and the other series are
            // dropped; DevExpress draws each pie series as its own pie.
            if (shown[0].Series.View is PieSeriesView)
            {
                DrawPie(g, area, shown[0].Points, legend);
                return;
            }
            DrawBars(g, area, shown.Select(s => s.Series).ToList(), shown.Select(s => s.Points).ToList());
            for (int i = 0; i < shown.Count; i++)
            {
                DrawLegendEntry(g, legend, i, GetColor(shown[i].Series, i), shown[i].Series.LegendText ?? shown[i].Series.Name);
            }
        }

        private void DrawBars(Graphics g, Rectangle area, IList<Series> series, IList<IList<SeriesPoint>> points)
        {
            List<string> arguments = points.SelectMany(p => p).Select(p => p.Argument).Distinct().ToList();
            var diagram = Diagram as XYDiagram;
            // The visual range only narrows the arguments drawn, matched by their text; nothing
            // scrolls or zooms, and WholeRange and the Enable... flags are never read, unlike
            // DevExpress, which lets the user scroll and zoom the axes.
            if (diagram != null && diagram.AxisX.VisualRange.MinValue != null && diagram.AxisX.VisualRange.MaxValue != null)
            {
                int first = arguments.IndexOf(Convert.ToString(diagram.AxisX.VisualRange.MinValue));
                int last = arguments.IndexOf(Convert.ToString(diagram.AxisX.VisualRange.MaxValue));
                if (first >= 0 && last >= first)
                {
                    arguments = arguments.GetRange(first, last - first + 1);
                }
            }
            double max = Math.Max(1, points.SelectMany(p => p).Select(p => p.Values.Length > 0 ? p.Values[0] : 0).DefaultIfEmpty(0).Max());
            int labelHeight = Font.Height + 4;
            var plot = new Rectangle(area.X, area.Y, area.Width, area.Height - labelHeight);
            g.DrawLine(Pens.Gray, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            float slot = (float)plot.Width / arguments.Count;
            float barWidth = Math.Max(1, slot * 0.8f / series.Count);
            int labelWidth = diagram != null && diagram.AxisX.Label.MaxWidth > 0 ? Math.Min((int)slot, diagram.AxisX.Label.MaxWidth) : (int)slot;
            for (int a = 0; a < arguments.Count; a++)
            {
                var item = new AxisLabelItem { Text = arguments[a] };
                CustomDrawAxisLabel?.Invoke(this, new CustomDrawAxisLabelEventArgs(item));
                TextRenderer.DrawText(g, item.Text, Font, new Rectangle((int)(plot.X + a * slot + (slot - labelWidth) / 2), plot.Bottom + 2, labelWidth, labelHeight), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
            }
            for (int s = 0; s < series.Count; s++)
            {
                using (var brush = new SolidBrush(GetColor(series[s], s)))
                using (var pen = new Pen(brush, 2))
                {
                    PointF? previous = null;
                    foreach (SeriesPoint point in points[s])
                    {
                        int a = arguments.IndexOf(point.Argument);
                        if (a < 0)
                        {
                            continue;
                        }
                        double value = point.Values.Length > 0 ? point.Values[0] : 0;
                        float height = (float)(plot.Height * value / max);
                        // Each series gets its own slot beside the others, so FullStackedBar views
                        // draw side by side here, not stacked and scaled to 100 percent as in
                        // DevExpress.
                        float x = plot.X + a * slot + slot * 0.1f + s * barWidth;
                        if (series[s].View is LineSeriesView)
                        {
                            var current = new PointF(plot.X + a * slot + slot / 2, plot.Bottom - height);
                            if (previous.HasValue)
                            {
                                g.DrawLine(pen, previous.Value, current);
                            }
                            previous = current;
                        }
                        else
                        {
                            g.FillRectangle(brush, x, plot.Bottom - height, barWidth, height);
                        }
                        if (series[s].LabelsVisibility == DefaultBoolean.True)
                        {
                            TextRenderer.DrawText(g, value.ToString("N0"), Font, new Point((int)x, (int)(plot.Bottom - height - Font.Height)), ForeColor);
                        }
                    }
                }
            }
        }

        private void DrawPie(Graphics g, Rectangle area, IList<SeriesPoint> points, Rectangle legend)
        {
            double total = points.Sum(p => p.Values.Length > 0 ? Math.Abs(p.Values[0]) : 0);
            int size = Math.Min(area.Width, area.Height);
            var pie = new Rectangle(area.X + (area.Width - size) / 2, area.Y + (area.Height - size) / 2, size, size);
            // Slices start at 0 degrees and run clockwise whatever SweepDirection and
            // SizeAsPercentage say, and Pie3D is drawn flat, unlike DevExpress, which honors both
            // and draws Pie3D in 3D.
            float start = 0;
            for (int i = 0; i < points.Count; i++)
            {
                double value = points[i].Values.Length > 0 ? Math.Abs(points[i].Values[0]) : 0;
                float sweep = total > 0 ? (float)(360 * value / total) : 0;
                Color color = GetColor(null, i);
                using (var brush = new SolidBrush(color))
                {
                    g.FillPie(brush, pie, start, sweep);
                }
                start += sweep;
                DrawLegendEntry(g, legend, i, color, string.Format("{0}: {1:N0}", points[i].Argument, value));
            }
        }

        private void DrawLegendEntry(Graphics g, Rectangle legend, int index, Color color, string text)
        {
            if (legend.Width == 0)
            {
                return;
            }
            int y = legend.Y + 8 + index * (Font.Height + 4);
            using (var brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, legend.X, y + 2, 10, 10);
            }
            TextRenderer.DrawText(g, text, Font, new Rectangle(legend.X + 14, y, legend.Width - 14, Font.Height + 2), ForeColor, TextFormatFlags.EndEllipsis);
        }

        private Color GetColor(Series series, int index)
        {
            if (series != null && series.View != null && !series.View.Color.IsEmpty)
            {
                return series.View.Color;
            }
            Palette palette;
            // Both palette scale modes repeat the entries here, while in DevExpress Extrapolate
            // derives new colors past the last entry.
            if (PaletteName != null && PaletteRepository.TryGetValue(PaletteName, out palette) && palette.Entries.Length > 0)
            {
                return palette.Entries[index % palette.Entries.Length].Color;
            }
            return DefaultColors[index % DefaultColors.Length];
        }
    }
}
