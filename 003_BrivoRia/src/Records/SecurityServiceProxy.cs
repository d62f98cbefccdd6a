/*
 * Enforces role-based permissions in front of a SecurityService that it creates and owns. Each
 * ISecurityService call either forwards straight to that service or first calls the inherited
 * CheckAccess with the roles allowed for it. Some calls also compare the target user with
 * Session.Current.User. Login, IsAnyUserExists and GetUIAccessList forward with no role check.
 * Dispose passes disposal on to the wrapped service.
 */
using BrivoRia.BusinessLayer;
using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Storage.MsSqlStorage;
using System;
using System.Collections.Generic;

namespace Records
{
    internal sealed class SecurityServiceProxy : BaseServiceProxy, IDisposable, ISecurityService
    {
        #region Members

        /// <summary>
        /// Created in the constructor and released only through Dispose.
        /// </summary>
        private SecurityService _securityManager;

        #endregion

        #region Ctor and overrides

        /// <summary>
        /// bExisting is passed to SecurityService unchanged.
        /// </summary>
        public SecurityServiceProxy(bool bExisting = false)
        {
            _securityManager = new SecurityService(bExisting);
        }

        #endregion

        #region ISecurityService library

        public void Login(string login, string password, Session session)
        {
            _securityManager.Login(login, password, session);
        }

        public bool IsAnyUserExists()
        {
            return _securityManager.IsAnyUserExists();
        }

        public void UpdateUserPassword(Guid id, string oldPassword, string newPassword)
        {
            // All three roles pass this check, so the narrower rule is the ownership test below.
            CheckAccess(new[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });

            // A non-admin may change only their own password; an Admin may change anyone's.
            if (Session.Current.User.Role != UserRoles.Admin && Session.Current.User.Id != id)
            {
                throw new UnauthorizedAccessException(AccessDeniedMessage);
            }

            _securityManager.UpdateUserPassword(id, oldPassword, newPassword);
        }

        public void UpdateUser(UserInfo user)
        {
            CheckAccess(new[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });

            // A non-admin may edit only their own record and must keep their current role. For
            // example, a User who submits their own record with Role set to Admin is refused.
            if (Session.Current.User.Role != UserRoles.Admin &&
                (Session.Current.User.Id != user.Id || user.Role != Session.Current.User.Role))
            {
                throw new UnauthorizedAccessException(AccessDeniedMessage);
            }

            _securityManager.UpdateUser(user);
        }

        public Guid AddUser(UserInfo user, string password)
        {
            // With no signed-in user and no stored users, the check is skipped, so the very first
            // account can be created. Once any user exists, or someone is signed in, only an Admin
            // may add users.
            if (Session.Current.User != null || _securityManager.IsAnyUserExists())
                CheckAccess(new[] { UserRoles.Admin });

            return _securityManager.AddUser(user, password);
        }

        public void AddProjectUser(Guid userId, Guid projectId)
        {
            CheckAccess(new[] { UserRoles.Admin });

            _securityManager.AddProjectUser(userId, projectId);
        }

        public void DeleteUser(Guid id)
        {
            CheckAccess(new[] { UserRoles.Admin });
            _securityManager.DeleteUser(id);
        }

        public void DeleteProjectUser(Guid userId, Guid projectId)
        {
            CheckAccess(new[] { UserRoles.Admin });

            _securityManager.DeleteProjectUser(userId, projectId);
        }

        public bool IsCurrentUserHasAccessToProject(Guid projectId)
        {
            CheckAccess(new[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });

            return _securityManager.IsCurrentUserHasAccessToProject(projectId);
        }

        public UserInfo GetUser(Guid id)
        {
            CheckAccess(new[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });

            return _securityManager.GetUser(id);
        }

        public UserInfo GetUserByLogin(string login)
        {
            // Without a signed-in user the lookup goes ahead unchecked. Once someone is signed in,
            // only Admin and User may call it, not Viewer.
            if(Session.Current.User!=null)
                CheckAccess(new[] { UserRoles.Admin, UserRoles.User});

            return _securityManager.GetUserByLogin(login);
        }

        public List<UserInfo> GetAllUsers()
        {
            CheckAccess(new[] { UserRoles.Admin });
            return _securityManager.GetAllUsers();
        }

        public List<vwProjectsUser> GetProjectsByUser(Guid userId)
        {
            CheckAccess(new[] { UserRoles.Admin, UserRoles.User, UserRoles.Viewer });

            return _securityManager.GetProjectsByUser(userId);
        }

        public Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>> GetUIAccessList()
        {
            return _securityManager.GetUIAccessList();
        }

        public List<vwDeletedProject> GetDeletedProjects()
        {
            CheckAccess(new[] { UserRoles.Admin });

            return _securityManager.GetDeletedProjects();
        }

        #endregion

        #region IDisposable members

        /// <summary>
        /// Releases the wrapped service, which this proxy created itself.
        /// </summary>
        public void Dispose()
        {
            _securityManager.Dispose();
        }

        #endregion
    }
}
