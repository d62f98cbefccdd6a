/*
 * Trims the commands of a report preview's printing system. Opening documents is always hidden,
 * and when Registration.Registered is false every save, export and send command is hidden as well.
 */
using BrivoRia.Core.Licensing;
using DevExpress.XtraPrinting;

namespace cymetix.Data.MatchControl
{
    public partial class FinalResultControl
    {
        /// <summary>
        /// The report preview offers no way to open other documents, and an unregistered copy
        /// cannot export or send the report, as it cannot export the results.
        /// </summary>
        private void hideOptions(PrintingSystem printingSystem)
        {
            printingSystem.SetCommandVisibility(PrintingSystemCommand.Open, CommandVisibility.None);
            // Registration.Registered is read on every call, so the commands shown follow the
            // registration state at that moment.
            if (!Registration.Registered)
            {
                // Save counts as a file command too, so an unregistered copy keeps printing but
                // has no way to write the report out.
                PrintingSystemCommand[] fileCommands =
                {
                    PrintingSystemCommand.Save, PrintingSystemCommand.ExportFile, PrintingSystemCommand.ExportPdf,
                    PrintingSystemCommand.ExportHtm, PrintingSystemCommand.ExportMht, PrintingSystemCommand.ExportRtf,
                    PrintingSystemCommand.ExportXls, PrintingSystemCommand.ExportXlsx, PrintingSystemCommand.ExportCsv,
                    PrintingSystemCommand.ExportTxt, PrintingSystemCommand.ExportGraphic, PrintingSystemCommand.SendFile,
                    PrintingSystemCommand.SendPdf, PrintingSystemCommand.SendXls, PrintingSystemCommand.SendXlsx,
                    PrintingSystemCommand.SendCsv, PrintingSystemCommand.SendTxt
                };
                foreach (PrintingSystemCommand command in fileCommands)
                {
                    printingSystem.SetCommandVisibility(command, CommandVisibility.None);
                }
            }
        }
    }
}
