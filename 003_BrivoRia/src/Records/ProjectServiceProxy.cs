namespace Records
{
    using BrivoRia.BusinessLayer;
    using BrivoRia.BusinessLayer.Services;
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Storage.MsSqlStorage;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Gates every IProjectService call with a role check before passing it to the wrapped
    /// ProjectService; owns that instance and releases it in Dispose.
    /// </summary>
    sealed class ProjectServiceProxy : BaseServiceProxy, IProjectService, IDisposable
    {
        ProjectService projectSvc;

        public ProjectServiceProxy(bool isSilverlight = false)
        {
            this.projectSvc = new ProjectService(isSilverlight);
        }

        public List<Project> GetAvailableProjects()
        {
            List<Project> retValue;
            // With no signed-in user this returns an empty list instead of running the role check,
            // so callers never get null here.
            if (Session.Current.User != null)
            {
                this.CheckAccess(UserRoles.User, UserRoles.Manager, UserRoles.Admin);
                retValue = this.projectSvc.GetAvailableProjects();
            }
            else
                retValue = new List<Project>();

            return retValue;
        }

        public Guid AddProject(string projectName, string description)
        {
            // Admin is absent from every write except UpdateProjectState, so Admin can read
            // projects but not create, archive or purge them.
            this.CheckAccess(UserRoles.User, UserRoles.Manager);

            return projectSvc.CreateProject(projectName, description);            
        }

        public void DeleteProject(Guid projectId)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager);

            // DeleteProject archives rather than removes; PurgeProject is the call that removes
            // the project.
            projectSvc.ArchiveProject(projectId);
        }

        public void PurgeProject(Guid projectId)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager);

            projectSvc.RemoveProject(projectId);
        }

        public Project GetProjectByName(string projectName)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager, UserRoles.Admin);

            return projectSvc.FindProjectByName(projectName);
        }

        public void UpdateProject(Project project)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager);

            this.projectSvc.UpdateProject(project);
        }

        public Project GetById(Guid projectId)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager, UserRoles.Admin);

            return this.projectSvc.FindProjectById(projectId);
        }

        public void RestoreProject(Guid projectId)
        {
            // Only the User role may restore; Manager and Admin, allowed to archive or purge
            // elsewhere, are not listed.
            this.CheckAccess(UserRoles.User);

            this.projectSvc.RestoreProject(projectId);
        }
        
        public Boolean IsVocabularyBuiltForProject()
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager, UserRoles.Admin);            

            return projectSvc.IsVocabularyBuilt();
        }

        public void UpdateProjectState(ProjectState projectState)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager, UserRoles.Admin);

            projectSvc.SaveProjectState(projectState);
        }

        public String GetProjectRuleHash(Guid projectId)
        {
            this.CheckAccess(UserRoles.User, UserRoles.Manager, UserRoles.Admin);

            return this.projectSvc.GetRuleHash(projectId);
        }
        
        /// <summary>
        /// Disposing the proxy disposes the inner service, so the proxy must not be used
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            this.projectSvc.Dispose();
        }
    }
}
