/*
 * Wraps a ProjectService created per instance and puts a role check in front of each project
 * operation. Every public method except Dispose calls the inherited CheckAccess with the roles it
 * allows, then forwards to the matching ProjectService method and returns its result unchanged.
 * Reads accept Admin, User and Viewer. GetAvailableProjects differs: with no current session user
 * it skips the check and returns an empty list. Dispose releases the wrapped service, so the proxy
 * should not be used after it.
 */
namespace Records
{
    using BrivoRia.BusinessLayer;
    using BrivoRia.BusinessLayer.Services;
    using BrivoRia.Core.Entities.Security;
    using BrivoRia.Storage.MsSqlStorage;
    using System;
    using System.Collections.Generic;
    using Project = BrivoRia.Core.Entities.Security.Project;

    sealed class ProjectServiceProxy : BaseServiceProxy, IProjectService, IDisposable
    {
        /// <summary>
        /// Created in the constructor and owned by this proxy, which disposes it in Dispose.
        /// </summary>
        ProjectService projectSvc;

        /// <summary>
        /// isSilverlight is passed straight to the ProjectService constructor and defaults to
        /// false.
        /// </summary>
        public ProjectServiceProxy(bool isSilverlight = false)
        {
            this.projectSvc = new ProjectService(isSilverlight);
        }

        public List<Project> GetAvailableProjects()
        {
            List<Project> retValue;
            // With no signed-in user the access check is not run and the caller gets a new empty
            // list, so a missing session yields no projects.
            if (Session.Current.User != null)
            {
                this.CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);
                retValue = this.projectSvc.GetAvailableProjects();
            }
            else
                retValue = new List<Project>();

            return retValue;
        }

        public Guid AddProject(string projectName, string description)
        {
            // Viewer is absent from every write except UpdateProjectState, so Viewer can read
            // projects but not create, archive or purge them.
            this.CheckAccess(UserRoles.Admin, UserRoles.User);

            return projectSvc.CreateProject(projectName, description);            
        }

        public void DeleteProject(Guid projectId)
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User);

            // Delete here maps to ArchiveProject, while PurgeProject below maps to RemoveProject.
            projectSvc.ArchiveProject(projectId);
        }

        public void PurgeProject(Guid projectId)
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User);

            projectSvc.RemoveProject(projectId);
        }

        public Project GetProjectByName(string projectName)
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);

            return projectSvc.FindProjectByName(projectName);
        }

        public void UpdateProject(Project project)
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User);

            this.projectSvc.UpdateProject(project);
        }

        public Project GetById(Guid projectId)
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);

            return this.projectSvc.FindProjectById(projectId);
        }

        public void RestoreProject(Guid projectId)
        {
            // Only the Admin role may restore; User, allowed to archive or purge
            // elsewhere, is not listed.
            this.CheckAccess(UserRoles.Admin);

            this.projectSvc.RestoreProject(projectId);
        }
        
        public Boolean IsVocabularyBuiltForProject()
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);            

            return projectSvc.IsVocabularyBuilt();
        }

        public void UpdateProjectState(ProjectState projectState)
        {
            // Viewer is allowed here, unlike every other write in this class.
            this.CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);

            projectSvc.SaveProjectState(projectState);
        }

        public String GetProjectRuleHash(Guid projectId)
        {
            this.CheckAccess(UserRoles.Admin, UserRoles.User, UserRoles.Viewer);

            return this.projectSvc.GetRuleHash(projectId);
        }
        
        public void Dispose()
        {
            // Disposes only the wrapped service.
            this.projectSvc.Dispose();
        }
    }
}
