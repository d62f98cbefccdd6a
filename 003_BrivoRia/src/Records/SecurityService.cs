using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Transactions;

using BrivoRia.BusinessLayer.Services;
using BrivoRia.Core;
using BrivoRia.Core.Entities;
using BrivoRia.Core.Entities.Security;
using BrivoRia.Core.Exeptions;
using BrivoRia.Core.Utils;
using BrivoRia.Storage.MsSqlStorage;

namespace Records
{
	/// <summary>
	/// User administration, login and per-role UI access, using the session connection and the
	/// shared DataContext.
	/// </summary>
	internal sealed class SecurityService : BaseService<User, Guid>, ISecurityService
	{
		public SecurityService(bool useContext = true)
			: base(useContext)
		{
		}

		/// <summary>
		/// Check for user exists in db, login and set connection data in session if login correct
		/// </summary>
		/// <param name="login">User login</param>
		/// <param name="password">User password (in clear text)</param>
		/// <param name="session"> </param>
		/// <exception cref="SecurityException">Thrown if user not exists or password not correct</exception>
		public void Login(string login, string password, Session session)
		{
			// The Users.Password column is compared against the MD5 hash of the clear-text
			// password.
			var passwordHash = CryptoUtils.GetMd5Hash(password);
			// A session with no connection yet is checked against the simple connection string
			// from Paths.
			using (var db = new DMDataContext(session.Connection != null
				? session.Connection.ConnectionString
				: Paths.GetSimpleConnectionString()))
			{
				//Verify login and password
				var user = (from u in db.Users
				            join up in db.UserProfiles on u.Id equals up.UserId
				            where u.Login == login && u.Password == passwordHash && u.IsDeleted == false
				            select new
				                   {
				                   	u,
				                   	up
				                   })
					.Select(r => new UserInfo
					             {
					             	Id = r.u.Id,
					             	Login = r.u.Login,
					             	FirstName = r.up.FirstName,
					             	LastName = r.up.LastName,
					             	Role = (UserRoles) r.u.Role
					             }).FirstOrDefault();

				// Thrown alike for an unknown login, a wrong password or a deleted user.
				if (user == null)
				{
					throw new SecurityException("User not found");
				}
				//Fill connection data and session
				if (session.Connection == null || string.IsNullOrEmpty(session.Connection.ServerName) ||
				    string.IsNullOrEmpty(session.Connection.DatabaseName))
				{
					// Defaults from CommonSettings apply only when server or database is missing;
					// a complete existing connection is kept as is.
					session.Connection = new DbConnectionData
					                     {
					                     	ServerName = CommonSettings.Default.DataSource,
					                     	DatabaseName = CommonSettings.Default.Catalog,
					                     	DbUserId = CommonSettings.Default.DbUserId,
					                     	Password = CommonSettings.Default.DbPassword,
					                     	WindowsAuthentication = CommonSettings.Default.UseWindowsAuthentication
					                     };
				}
				// The connection string is rebuilt with the logged-in user's id, and later
				// contexts are opened from Session.Current.Connection, so this must run before the
				// session user is set.
				session.Connection.ConnectionString = ConnectionStringUtils.BuildConnectString(user.Id, session.Connection.ServerName, session.Connection.DatabaseName, session.Connection.DbUserId, session.Connection.Password, 3600, session.Connection.WindowsAuthentication);
				session.User = user;
			}
		}

		/// <summary>
		/// Returns true if at least one user exists in database
		/// </summary>
		/// <returns></returns>
		public bool IsAnyUserExists()
		{
			// Counts every row in Users, including users flagged as deleted.
			return (from u in DataContext.Users select u).Count() > 0;
		}

		/// <summary>
		/// Updates user password and encrypt new password
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="oldPassword"></param>
		/// <param name="newPassword"></param>
		public void UpdateUserPassword(Guid userId, string oldPassword, string newPassword)
		{
			// The check and the update share one transaction. If an exception leaves before
			// Complete, the scope is disposed and the work is rolled back.
			using (var scope = new TransactionScope())
			{
				// This requires a logged-in session, because Session.Current.Connection is
				// dereferenced.
				using (var db = new DMDataContext(Session.Current.Connection.ConnectionString))
				{
					//Verify old password
					var user = (from u in db.Users
					            join up in db.UserProfiles on u.Id equals up.UserId
					            where u.Id == userId && u.Password == oldPassword && u.IsDeleted == false
					            select u)
						.FirstOrDefault();

					if (user == null)
					{
						throw new WrongPasswordException("Wrong password for user!");
					}

					db.UpdateUserPassword(userId, newPassword);
				}
				scope.Complete();
			}
		}

		/// <summary>
		/// Update user fields
		/// </summary>
		/// <param name="user"></param>
		public void UpdateUser(UserInfo user)
		{
			// Role is taken from the input only when an admin edits another user; otherwise it is
			// overwritten with the caller's own role.
			if (Session.Current.User.Role != UserRoles.Admin || user.Id == Session.Current.User.Id)
			{
				user.Role = Session.Current.User.Role;
			}

			try
			{
				DataContext.UpdateUser(user.Id, user.Login, (int) user.Role, user.FirstName, user.LastName, user.Description, user.MobilePhone, user.WorkPhone);
				if (user.Id == Session.Current.User.Id)
				{
					// Keeps the cached session user in line with the row just saved, but only for
					// the caller's own record.
					Session.Current.User = user;
				}
			}
			catch (SqlException e)
			{
				// A violation of the unique login key becomes UserAlreadyExistsException; any
				// other SQL error is rethrown unchanged.
				if (e.Message.Contains("UK_UserProfile_Login"))
				{
					throw new UserAlreadyExistsException();
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Add new user
		/// </summary>
		/// <param name="user"></param>
		/// <param name="password"></param>
		public Guid AddUser(UserInfo user, string password)
		{
			try
			{
				// A null UserId in the first returned row is reported as Guid.Empty.
				return (DataContext.AddNewUser(user.Login, password, (int)user.Role, user.FirstName, user.LastName, user.Description, user.MobilePhone, user.WorkPhone).ToList().FirstOrDefault()).UserId ?? Guid.Empty;
			}
			catch (SqlException e)
			{
				if (e.Message.Contains("UK_UserProfile_Login"))
				{
					throw new UserAlreadyExistsException();
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Add user to project
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="projectId"></param>
		public void AddProjectUser(Guid userId, Guid projectId)
		{
			// The stored procedure takes the project id first, so the arguments are swapped here.
			DataContext.AddProjectUser(projectId, userId);
		}

		/// <summary>
		/// Delete User
		/// </summary>
		/// <param name="userId"></param>
		public void DeleteUser(Guid userId)
		{
			DataContext.DeleteUser(userId);
		}

		/// <summary>
		/// Delete user from project
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="projectId"></param>
		public void DeleteProjectUser(Guid userId, Guid projectId)
		{
			// The project id comes first here, as in AddProjectUser.
			DataContext.DeleteProjectUser(projectId, userId);
		}

		/// <summary>
		/// Returns true if current user has access to project
		/// </summary>
		/// <returns></returns>
		public bool IsCurrentUserHasAccessToProject(Guid ptojectId)
		{
			// Access means a ProjectUsers row links the current session user to the project.
			if (DataContext.ProjectUsers.Where(p => p.UserId == Session.Current.User.Id && p.ProjectId == ptojectId).FirstOrDefault() != null)
			{
				return true; 
			}
			return false; 
		}

		/// <summary>
		/// Returns user data
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public UserInfo GetUser(Guid id)
		{
			UserInfo user = null;
			// Returns null when no row in vwUsers has this id.
			var dbUser = DataContext.vwUsers.Where(u => u.Id == id).FirstOrDefault();
			if (dbUser != null)
			{
				user = GetUserInfoFromDbUser(dbUser);
			}
			return user;
		}

		/// <summary>
		/// Returns user data by unique login
		/// </summary>
		/// <param name="login"></param>
		/// <returns></returns>
		public UserInfo GetUserByLogin(string login)
		{
			UserInfo user = null;
			var dbUser = DataContext.vwUsers.Where(u => u.Login == login).FirstOrDefault();
			if (dbUser != null)
			{
				user = GetUserInfoFromDbUser(dbUser);
			}
			return user;
		}

		/// <summary>
		/// Return all users
		/// </summary>
		/// <returns></returns>
		public List<UserInfo> GetAllUsers()
		{
			// Without a connection there is nothing to query, so an empty list is returned.
			if (Session.Current.Connection == null)
			{
				return new List<UserInfo>();
			}
			return (DataContext.vwUsers.Select(dbUser => GetUserInfoFromDbUser(dbUser))).ToList();
		}

		/// <summary>
		/// Get user project information
		/// </summary>
		/// <param name="userId"></param>
		/// <returns></returns>
		public List<vwProjectsUser> GetProjectsByUser(Guid userId)
		{
			return (DataContext.vwProjectsUsers.Where(u => u.UserId == userId)).ToList();
		}

		/// <summary>
		/// Returns access list for User Interface security control of the current user's role with format:
		/// Parent control name => parent control name => control name => flags
		/// </summary>
		/// <returns></returns>
		public Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>> GetUIAccessList()
		{
			var result = new Dictionary<string, Dictionary<string, Dictionary<string, CommandFlag>>>();
			// With no logged-in user there is no role to match, so the result is empty.
			if(Session.Current.User == null) return result;
			var accesses =
				from c in DataContext.SecurityControls
				join ca in DataContext.SecurityControlAccesses on c.Id equals ca.SecurityControlId
				where (int) Session.Current.User.Role == ca.Role
				select new
				       {
				       	c, ca
				       }
					into b
					select new {ParentControl = b.c.ParentControl,Control= b.c.Control, Role = (UserRoles) b.ca.Role, Access = (CommandFlag) b.ca.Access};
			
			foreach (var access in accesses)
			{
				#region add to dictionary checking for exists keys

				Dictionary<string, Dictionary<string, CommandFlag>> byControl ;

				if (result.ContainsKey(access.ParentControl))
				{
					byControl = result[access.ParentControl];
				}
				else
				{
					byControl = new Dictionary<string, Dictionary<string, CommandFlag>>();
					result[access.ParentControl] = byControl;
				}

				Dictionary<string, CommandFlag> byAccess ;

				// The second level is keyed by ParentControl as well, so each outer entry holds
				// one inner dictionary, keyed by the same name.
				if (byControl.ContainsKey(access.ParentControl))
				{
					byAccess = byControl[access.ParentControl];
				}
				else
				{
					byAccess = new Dictionary<string, CommandFlag>();
					byControl[access.ParentControl] = byAccess;
				}
				// If several rows name the same control, the last row read overwrites the earlier
				// flags.
				byAccess[access.Control] = access.Access;
				#endregion
			}

			return result;
		}

		/// <summary>
		/// Returns a list of deleted projects
		/// </summary>
		/// <returns></returns>
		public List<vwDeletedProject> GetDeletedProjects()
		{
			return DataContext.vwDeletedProjects.ToList();
		}

		private UserInfo GetUserInfoFromDbUser(vwUser dbUser)
		{
			return new UserInfo()
			{
				Id = dbUser.Id,
				Login = dbUser.Login,
				FirstName = dbUser.FirstName,
				LastName = dbUser.LastName,
				Description = dbUser.Description,
				Role = dbUser.RoleName,
				MobilePhone = dbUser.MobilePhone,
				WorkPhone = dbUser.WorkPhone
			};
		}
	}
}
