/*
 * Exports a project to XML through the storage service, either whole or limited to a list of
 * categories. A shared flag, passed to the service by reference, lets Cancel reach the running
 * export.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Engine.Attributes;
using BrivoRia.Engine.Tasks;

namespace BrivoRia.ProcessingEngine.Tasks
{
    /// <summary>
    /// Writes a project, or only the given categories of it, to an XML file.
    /// </summary>
    [EngineTask(TaskNames.ExportToXMLTask)]
    internal class ExportToXMLTask : BaseTask<ExportToXMLTaskData>
    {
        /// <summary>
        /// 0 while running and 1 once canceled. It is an int so it can be passed by ref and set
        /// with Interlocked.
        /// </summary>
        private int isTaskCanceled;

        protected override TaskWorkResult Execute(ExportToXMLTaskData data)
        {
            Data.Stage = "Export data.";
            ReportProgress(0);
            using (var service = ServiceFactory.CreateStorageService())
            {
                // A null list picks the overload that writes the whole project.
                if (data.Definitions == null)
                {
                    service.ExportToXML(data.Directory, data.ProjectId, ref isTaskCanceled);
                }
                else
                {
                    service.ExportToXML(data.Directory, data.ProjectId, data.Definitions, ref isTaskCanceled);
                }
            }
            return TaskWorkResult.Empty;
        }

        public override void Cancel()
        {
            base.Cancel();
            // The service was given this field by ref, so the same variable it holds turns to 1.
            Interlocked.Exchange(ref isTaskCanceled, 1);
        }
    }

    [EngineTaskData(TaskNames.ExportToXMLTask)]
    public class ExportToXMLTaskData
    {
        /// <summary>
        /// The file the project is written to.
        /// </summary>
        public string Directory { get; private set; }

        public Guid ProjectId { get; private set; }

        /// <summary>
        /// The categories to export; null exports the whole project.
        /// </summary>
        public List<Guid> Definitions { get; private set; }

        /// <summary>
        /// Leaves Definitions null, which Execute reads as the whole project.
        /// </summary>
        public ExportToXMLTaskData(string directory, Guid projectId)
        {
            Directory = directory;
            ProjectId = projectId;
        }

        public ExportToXMLTaskData(string directory, Guid projectId, List<Guid> definitions)
            : this(directory, projectId)
        {
            Definitions = definitions;
        }
    }
}
