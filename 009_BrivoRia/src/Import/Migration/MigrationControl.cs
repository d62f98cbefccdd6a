/*
 * Creates the target project on the UI thread, then copies the older data into it on a background
 * thread through one storage service, showing progress in two bars and a label. Run must come
 * first: it checks the project name, adds the project, stores the service that Migrate and
 * TerminateMigration share, and starts the thread. Each update from the worker is queued back to
 * the UI thread with BeginInvoke. MigrationCompleted is queued last, after CurrentProjectId or
 * IsErrorOccured has been set.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.BusinessLayer.Services;
using DevExpress.XtraEditors;

namespace BrivoRia.Import.Migration
{
    /// <summary>
    /// Runs the migration of an older project database into a new project of the current database
    /// on a worker thread and shows its progress. A project of the same name stops it before
    /// anything is copied (ProjectExists).
    /// </summary>
    public class MigrationControl : XtraUserControl
    {
        private ProgressBarControl StepProgressBar;
        private LabelControl CurrentStepLabel;
        private ProgressBarControl CurrentStepProgressBar;
        /// <summary>
        /// Null until the first Run; IsMigrationWork reads it to tell whether a copy is still
        /// running.
        /// </summary>
        private Thread migrationThread;
        /// <summary>
        /// Shared between the worker thread, which disposes it when the copy ends, and
        /// TerminateMigration, which calls it from the UI thread.
        /// </summary>
        private IStorageService storageService;

        /// <summary>
        /// Raised on the UI thread once the worker ends, whether the copy returned or threw.
        /// </summary>
        public event EventHandler<EventArgs> MigrationCompleted;
        /// <summary>
        /// Raised after the warning box is closed; in that case no project is added and no thread
        /// is started.
        /// </summary>
        public event EventHandler<EventArgs> ProjectExists;

        public MigrationControl()
        {
            StepProgressBar = new ProgressBarControl { Location = new System.Drawing.Point(6, 6), Size = new System.Drawing.Size(400, 18), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            CurrentStepLabel = new LabelControl { Location = new System.Drawing.Point(6, 32), AutoSize = true };
            CurrentStepProgressBar = new ProgressBarControl { Location = new System.Drawing.Point(6, 52), Size = new System.Drawing.Size(400, 18), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right };
            Controls.Add(StepProgressBar);
            Controls.Add(CurrentStepLabel);
            Controls.Add(CurrentStepProgressBar);
        }

        /// <summary>
        /// The new project, once a migration has finished without error.
        /// </summary>
        public Guid? CurrentProjectId { get; private set; }

        public bool IsErrorOccured { get; private set; }

        public bool IsMigrationWork
        {
            // False before the first Run and after the worker returns, including when a later Run
            // stopped at an existing name.
            get { return migrationThread != null && migrationThread.IsAlive; }
        }

        public void Run(MigrationParameters parameters)
        {
            // Reset first so a result from an earlier run is not read while this one is running,
            // or after it stops early.
            CurrentProjectId = null;
            IsErrorOccured = false;
            using (var projectService = ServiceFactory.CreateProjectService())
            {
                // A name that is already used stops the run before any project is added, so
                // nothing has to be undone.
                if (projectService.GetProjectByName(parameters.ProjectName) != null)
                {
                    XtraMessageBox.Show(this, string.Format("The project {0} already exists.", parameters.ProjectName), "Migration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ProjectExists?.Invoke(this, EventArgs.Empty);
                    return;
                }
                // The new id is written into the parameters object, which the worker passes to the
                // copy and, on success, copies into CurrentProjectId.
                parameters.ProjectId = projectService.AddProject(parameters.ProjectName, parameters.ProjectDescription);
            }
            // Made here so that TerminateMigration cancels the copy that runs, not a new service.
            storageService = ServiceFactory.CreateStorageService();
            // A background thread, so an unfinished migration does not keep the process alive when
            // the program exits.
            migrationThread = new Thread(() => Migrate(parameters)) { IsBackground = true, Name = "Migration" };
            migrationThread.Start();
        }

        /// <summary>
        /// Returns at once: the copy stops at its next cancel check, and MigrationCompleted is
        /// raised when its thread ends.
        /// </summary>
        public void TerminateMigration()
        {
            // The null-conditional call covers the case where Run was never called, because no
            // service exists before then.
            storageService?.CancelMigrationFromPM2_7();
        }

        private void Migrate(MigrationParameters parameters)
        {
            try
            {
                // The service is disposed here on the worker, whether the copy returns or throws.
                using (storageService)
                {
                    // The first callback moves the overall step bar, and the second moves the bar
                    // and label of the current step. Both run on the worker thread.
                    storageService.MigrateDataFromPM2_7(parameters,
                        (currentStep, totalSteps) => ShowProgress(StepProgressBar, currentStep, totalSteps),
                        (description, currentStep, totalSteps) =>
                        {
                            // The counts are cast to int because ShowProgress takes ints.
                            ShowProgress(CurrentStepProgressBar, (int)currentStep, (int)totalSteps);
                            // Set through BeginInvoke because a control may only be changed on the
                            // thread that created it.
                            BeginInvoke(new MethodInvoker(() => CurrentStepLabel.Text = description));
                        });
                }
                // Reached only when the copy returned without an exception.
                CurrentProjectId = parameters.ProjectId;
            }
            catch (Exception ex)
            {
                IsErrorOccured = true;
                // The error box is only queued here, so the worker goes on to queue the completion
                // event without waiting for the box.
                BeginInvoke(new MethodInvoker(() => XtraMessageBox.Show(this, ex.Message, "Migration", MessageBoxButtons.OK, MessageBoxIcon.Error)));
            }
            // Handlers run on the UI thread and find CurrentProjectId or IsErrorOccured already
            // set, because both are assigned before this call.
            BeginInvoke(new MethodInvoker(() => MigrationCompleted?.Invoke(this, EventArgs.Empty)));
        }

        private void ShowProgress(ProgressBarControl progressBar, int currentStep, int totalSteps)
        {
            BeginInvoke(new MethodInvoker(() =>
            {
                // Maximum is kept at least 1, so a step that reports zero total steps still gives
                // a valid bar. With a total of 0 and a current count of 0, the maximum is 1 and
                // the position is 0.
                progressBar.Properties.Maximum = Math.Max(totalSteps, 1);
                // Clamped, so a current count above the total, such as 12 of 10, shows a full bar
                // at 10.
                progressBar.Position = Math.Min(currentStep, progressBar.Properties.Maximum);
            }));
        }
    }
}
