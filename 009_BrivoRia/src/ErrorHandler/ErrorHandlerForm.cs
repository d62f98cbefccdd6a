/*
 * Shows an unexpected error and lets the user abort, retry, ignore or email support. SetException
 * must run before ShowDialog: it stores the exception, builds a report with environment and
 * version details, logs it and shows the caller's description in the red label. The email button
 * zips the root logger's file into the temp folder and attaches the zip to a mail addressed to
 * support. Callers read the chosen DialogResult after ShowDialog returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BrivoRia.Core;
using BrivoRia.Core.Licensing;
using BrivoRia.Utils;
using cymetix.email;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;

namespace BrivoRia.ErrorHandler {
    public partial class ErrorHandlerForm : DevExpress.XtraEditors.XtraForm {
        private static readonly ILog log = LogManager.GetLogger(typeof(ErrorHandlerForm));
        private string exceptionText;
        private Exception exception;

        public ErrorHandlerForm() {
            InitializeComponent();
        }

        public Exception Exception {
            get { return exception; }
        }

        public void SetException(Exception ex, string description = null) {
            exception = ex;
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The report lists OS, runtime, product and assembly version, then a version hash
            // line, then the description, message and stack trace, with blank lines between
            // groups.
            exceptionText = string.Format("OS version: {0}\r\n" + ".NET version: {1}\r\n" + "{2} version: {3}\r\n\r\n" + "{4}{5}\r\n" + "{6}\r\n" + "{7}\r\n\r\n" + "{8}",
                Environment.OSVersion, Environment.Version, Registration.ProductName, version, ExeWrapper.VersionHashDescription, ExeWrapper.VersionHash, description, exception.Message, exception.StackTrace);
            log.Error(exception);
            DescriptionLabel.Text = description;
        }

        private void emailSimpleButton_Click(object sender, EventArgs e) {
            string email = "support@vendor.example";
            string title = string.Format("{0} support", ProductName);
            string body =
@"What steps will reproduce the problem?
1.
2.
3.

What is the expected output? What do you see instead?

If possible, please include test data project (.dmproj file) and any other data you are comfortable sharing.
Note all customer data is deleted upon resolving the error, our privacy policy is online (http://www.vendor.example/privacy_policy.htm).
We apologize for the error and will address this issue immediately";
            // Holds the zip path, or an empty string when archiving failed; the mail dialog is
            // still shown in that case.
            string logFile = ArchiveRootLogFile();

            new MapiMailMessage(title, body) {
                Recipients = { email },
                Files = { logFile }
            }.ShowDialog();
        }

        private void abortSimpleButton_Click(object sender, EventArgs e) {
            // Setting DialogResult on a modal form closes it; the handlers in Program exit only on
            // Abort.
            DialogResult = DialogResult.Abort;
        }

        private void retrySimpleButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Retry;
        }

        private void ignoreSimpleButton_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Ignore;
        }

        private void supportLabelControl_Click(object sender, EventArgs e) {
            Process.Start(policyLabelControl.Text);
        }

        private string ArchiveRootLogFile() {
            try {
                // The name uses only year, month, hour and minute, so errors at the same hour and
                // minute anywhere in one month map to the same path.
                string zipFilePath = Path.Combine(Path.GetTempPath(), string.Format("error_{0}_{1}_{2}_{3}.zip", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Hour, DateTime.Now.Minute));
                string logFile = GetRootLogFile();
                using (ZipFile zipFile = ZipFile.Create(zipFilePath)) {
                    zipFile.BeginUpdate();
                    zipFile.Add(logFile);
                    // Nothing is written into the archive until CommitUpdate.
                    zipFile.CommitUpdate();
                    zipFile.Close();
                }
                return zipFilePath;
            } catch (Exception ex) {
                log.Error(ex);
                return string.Empty;
            }
        }

        private string GetRootLogFile() {
            try {
                var log4NetHierarchy = LogManager.GetRepository() as log4net.Repository.Hierarchy.Hierarchy;
                // Takes the root logger's first appender; if there is none, or it is not a
                // FileAppender, the access throws and the catch returns an empty string, which
                // makes the Add in ArchiveRootLogFile throw as well.
                var rootAppender = log4NetHierarchy.Root.Appenders[0] as FileAppender;
                return rootAppender.File;
            } catch (Exception ex) {
                log.Error(ex);
                return string.Empty;
            }
        }
    }
}
