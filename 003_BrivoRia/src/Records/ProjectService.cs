/*
 * Reads and changes project records through the data context inherited from BaseService, turning
 * storage rows into the core Project type with BasicConverter. Most methods make one call or query
 * on that shared context. RemoveProject opens its own context from the current session's
 * connection string instead. IsVocabularyBuilt needs Session.Current.CurrentProject to be set.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.Extensions;
using BrivoRia.Storage.MsSqlStorage;
using Project = BrivoRia.Core.Entities.Security.Project;
using ProjectState = BrivoRia.Storage.MsSqlStorage.ProjectState;

#endregion

namespace Records
{
    internal sealed class ProjectService : BaseService
    {
        #region " Constructors "

        public ProjectService(bool initializeDataContext = true)
            : base(initializeDataContext)
        {}

        public ProjectService(DMDataContext externalDataContext)
            : base(externalDataContext)
        {}

        #endregion

        #region " Public Methods "

        public List<Project> GetAvailableProjects()
        {
            // Each returned row is converted, and an empty result gives an empty list.
            return
                DataContext.GetAvailableProjects()
                           .Select(BasicConverter<Project>.Convert)
                           .ToList();
        }

        public Project FindProjectById(Guid projectId)
        {
            // SingleOrDefault gives null when no row has the id and throws if several do, and that
            // value goes straight to Convert.
            return
                BasicConverter<Project>.Convert(
                    DataContext.Projects
                               .SingleOrDefault(p => p.Id == projectId));
        }

        public Guid CreateProject(String name, String description)
        {
            // Only the first returned row is read, and Guid.Empty comes back when there is no row
            // or its ProjectId is null.
            Guid projectId = Guid.Empty;
            var dataReader = DataContext.AddProject(name, description).AsEnumerable().GetEnumerator();
            if (dataReader.MoveNext())
            {
                projectId = dataReader.Current.ProjectId ?? Guid.Empty;
            }
            return projectId;
        }

        public void ArchiveProject(Guid projectId)
        {
            DataContext.DeleteProject(projectId);
        }

        public void RemoveProject(Guid projectId)
        {
            // A separate, disposed context gives this call a 3600-second (one hour) timeout
            // without touching the shared context's settings.
            using (var databaseService = new DMDataContext(Session.Current.Connection.ConnectionString))
            {
                databaseService.CommandTimeout = 3600;
                databaseService.RemoveProject(projectId);
            }
        }

        public Project FindProjectByName(String name)
        {
            // Deleted rows are skipped and names match case-insensitively by upper-casing both
            // sides, so two live projects named "Alpha" and "ALPHA" make SingleOrDefault throw.
            return
                DataContext.Projects
                           .Where(p => p.IsDeleted == false && p.Name.ToUpper() == name.ToUpper())
                           .Select(p => BasicConverter<Project>.Convert(p))
                           .SingleOrDefault();
        }

        public void UpdateProject(Project project)
        {
            // Only Name and Description are set on rows whose Id matches, and other columns keep
            // their values.
            DataContext
                .Projects
                .UpdateBatch(
                    DataContext.Projects.Where(p => p.Id == project.Id),
                    p =>
                    new BrivoRia.Storage.MsSqlStorage.Project
                    {
                        Name = project.Name,
                        Description = project.Description,
                    }
                );
            DataContext.SubmitChanges();
        }

        public void RestoreProject(Guid projectId)
        {
            DataContext.RestoreProject(projectId);
        }

        public bool IsVocabularyBuilt()
        {
            // Gives false when the current project has no row.
            return
                DataContext.Projects.Where(p => p.Id == Session.Current.CurrentProject.Id)
                    .Select(p => p.BuildVocabulary)
                    .SingleOrDefault();
        }

        public void SaveProjectState(ProjectState projectState)
        {
            DataContext.UpdateProjectState(projectState.ProjectID, projectState.ProjectSessionId,
                                           projectState.ProjectUserId, projectState.RuleHash);
        }

        public string GetRuleHash(Guid idProject)
        {
            // Gives an empty string when the project has no state row or its RuleHash is null, and
            // throws if it has several rows.
            return DataContext.ProjectStates.Where(p => p.ProjectID == idProject).Select(p => p.RuleHash).SingleOrDefault() ?? string.Empty;
        }

        #endregion
    }
}
