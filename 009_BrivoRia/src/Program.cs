/*
 * Starts the desktop application: sets up logging and global exception handlers, upgrades settings
 * on first run, prepares folders and licensing, shows a splash screen, and runs the main form only
 * while the registration has not expired. UI-thread exceptions, and terminating exceptions from
 * other threads, open ErrorHandlerForm, where only Abort exits. A custom resolver loads missing
 * assemblies from a given path or from the executable's folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GardeLio;
using BrivoRia.BusinessLayer;
using BrivoRia.Core;
using BrivoRia.Core.Extensions;
using BrivoRia.Core.Licensing;
using BrivoRia.Core.SplashScreen;
using BrivoRia.ErrorHandler;
using BrivoRia.Properties;
using BrivoRia.Utils;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using log4net;

namespace BrivoRia {
    public class Program {
        public static MainForm MainForm;
        private static readonly ILog log = LogManager.GetLogger(typeof(Program));
        private static Mutex appIdentificationMutex;

        [STAThread]
        public static void Main() {
            // Logging is configured first so that the assembly name and any later startup error
            // get written.
            log4net.Config.XmlConfigurator.Configure();
            log.Info(Assembly.GetExecutingAssembly().FullName);

            // The handlers are hooked before any other startup work, so failures from here on
            // reach the error dialog.
            Application.ThreadException += UIThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;
            // The mutex is created already owned and kept in a static field, so it stays
            // referenced for the life of the process.
            appIdentificationMutex = new Mutex(true, Registration.ProductName);
            // Upgrade copies values saved by a previous version; clearing and saving the flag
            // makes this branch run only once per settings store.
            if (Settings.Default.FirstAppRun) {
                Settings.Default.Upgrade();
                Settings.Default.FirstAppRun = false;
                Settings.Default.Save();
                Core.CommonSettings.Default.Upgrade();
                Properties.DashboardSettings.Default.Upgrade();
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // create folders if not exists
            Paths.CreateAppDirsIfNotExist();
            CopyFiles.Copy();
            // initialize license
            Registration.ProductVersion = 2;
            var registration = new Registration();
            if (!registration.InstallationExists()) registration.InitInstallation();
            // The splash screen gets a callback that raises the main form; until MainForm is
            // assigned, the callback does nothing.
            SplashScreen.ShowSplashScreen(BringMainFormToFront);

            var msgFilter = new DoubleClickMessageFilter();

            cymetix.Data.VariableTypesTable.CommonPath = gardelio.App.Paths.TempDB;

            // When the registration has expired, no main form is created and the process exits.
            if (!Registration.GlobalRegistrationInstance.Expired) {
                MainForm = new MainForm();
                AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                Application.AddMessageFilter(msgFilter);
                Application.Run(MainForm);
                return;
            }
            Application.Exit();
        }

        private static void BringMainFormToFront() {
            Action showForm = () => {
                MainForm.TopMost = true;
                // Switching TopMost on and then off brings the form to the front without leaving
                // it always on top.
                MainForm.TopMost = false;
            };
            MainForm?.InvokeAction(showForm);
        }

        public static bool ShowTips(bool enableUserLevelButtons) {
            using (TipOfTheDayForm tipOfTheDayForm = new TipOfTheDayForm()) {
                tipOfTheDayForm.EnableUserLevelButtons = enableUserLevelButtons;
                tipOfTheDayForm.ShowDialog();
                return tipOfTheDayForm.ToLaunchWizard;
            }
        }

        private static void UIThreadException(object sender, ThreadExceptionEventArgs e) {
            log.Fatal(e.Exception);
            try {
                using (var form = new ErrorHandlerForm()) {
                    form.SetException(e.Exception);
                    // Only Abort exits; Retry and Ignore both return and let the message loop
                    // continue.
                    if (form.ShowDialog() == DialogResult.Abort)
                        Application.Exit();
                }
            } catch (Exception allExceptin) {
                log.Fatal(allExceptin);
                // This is the fallback when the error dialog itself fails; the application exits
                // whichever button is pressed.
                XtraMessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e) {
            // Non-terminating exceptions are skipped here, with no log entry and no dialog.
            if (e.IsTerminating)
                try {
                    log.Fatal(e.ExceptionObject);
                    using (var form = new ErrorHandlerForm()) {
                        form.SetException((Exception)e.ExceptionObject);
                        if (form.ShowDialog() == DialogResult.Abort)
                            Application.Exit();
                    }
                } catch (Exception allExceptin) {
                    log.Fatal(allExceptin);
                    XtraMessageBox.Show("Fatal Non-UI Error", "Fatal Non-UI Error. Could not write the error to the event log. Reason: " + allExceptin.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                }
        }

        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            log.DebugFormat("Resolving the assembly {0}", args.Name);
            // The requested name is first tried as a file path.
            if (File.Exists(args.Name)) {
                return Assembly.LoadFrom(args.Name);
            }
            // Otherwise the simple name plus .dll is looked for beside the executing assembly, so
            // a request for Foo.Core, Culture=neutral checks Foo.Core.dll.
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), new AssemblyName(args.Name).Name + ".dll");
            if (File.Exists(path)) {
                return Assembly.LoadFrom(path);
            }
            log.DebugFormat("The assembly does not exists: {0}", path);
            // Returning null lets the load fail just as it would without this handler.
            return null;
        }
    }
}
