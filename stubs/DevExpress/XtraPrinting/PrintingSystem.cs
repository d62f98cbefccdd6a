// Stands in for DevExpress.XtraPrinting (DevExpress printing and export): the printing system of a report keeps which
// commands its preview shows; the print control shows its document's text.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand
    {
        None,
        Open,
        Save,
        Print,
        PrintDirect,
        PageSetup,
        ExportFile,
        ExportPdf,
        ExportHtm,
        ExportMht,
        ExportRtf,
        ExportXls,
        ExportXlsx,
        ExportCsv,
        ExportTxt,
        ExportGraphic,
        SendFile,
        SendPdf,
        SendXls,
        SendXlsx,
        SendCsv,
        SendTxt
    }

    public enum CommandVisibility
    {
        None,
        Toolbar,
        Menu,
        All
    }

    /// <summary>
    /// Keeps the visibility set for each command of a report's preview.
    /// </summary>
    public class PrintingSystem
    {
        private readonly Dictionary<PrintingSystemCommand, CommandVisibility> visibility = new Dictionary<PrintingSystemCommand, CommandVisibility>();

        public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility commandVisibility)
        {
            visibility[command] = commandVisibility;
        }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    /// <summary>
    /// The control that shows a printing system's document: its text, read-only and scrollable.
    /// </summary>
    public class PrintControl : System.Windows.Forms.Control
    {
        private readonly TextBox page;

        public PrintControl()
        {
            page = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            Controls.Add(page);
        }

        public PrintingSystem PrintingSystem { get; set; }

        public override string Text
        {
            get { return page != null ? page.Text : base.Text; }
            set
            {
                if (page != null)
                {
                    page.Text = value;
                }
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item, in order.
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
