// Stands in for DevExpress.XtraPrinting (DevExpress printing and export): the printing system of a report keeps which
// commands its preview shows; the print control is a plain control that holds its printing system.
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
    /// The control that shows a printing system's document.
    /// </summary>
    public class PrintControl : System.Windows.Forms.Control
    {
        public PrintingSystem PrintingSystem { get; set; }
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
