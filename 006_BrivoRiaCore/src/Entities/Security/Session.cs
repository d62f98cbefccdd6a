/*
 * Holds one signed-in session's database connection, user, selected project, rule hash and session
 * id, with a lazily created shared instance in Current. Assigning a different User or
 * CurrentProject raises a changing event with the new value, stores it, then raises a changed
 * event. A project change also sets a fresh Guid id, which raises SessionChanging. The id is a
 * static field, so every instance shares it.
 */
using System;
using System.ComponentModel;
using BrivoRia.Core.Entities.Data;

namespace BrivoRia.Core.Entities.Security
{
    /// <summary>
    /// Session
    /// </summary>
    public class Session : INotifyPropertyChanged
    {
        /// <summary>
        /// Events
        /// </summary>
        #region Events

        /// <summary>
        /// The project changing event
        /// </summary>
        public event EventHandler<ProjectChangedEventArgs> ProjectChanging;

        /// <summary>
        /// The project changed event
        /// </summary>
        public event EventHandler<ProjectChangedEventArgs> ProjectChanged;

        /// <summary>
        /// Raised before the field is replaced: the args carry the incoming user, while User still
        /// returns the old one.
        /// </summary>
        public event EventHandler<UserChangedEventArgs> UserChanging;

        public event EventHandler<UserChangedEventArgs> UserChanged;

        public event EventHandler<Guid> SessionChanged;

        /// <summary>
        /// Raised by the SessionId setter after the new id is stored, so handlers already read the
        /// new value from SessionId.
        /// </summary>
        public event EventHandler<Guid> SessionChanging;
        #endregion

        /// <summary>
        /// The SessionData data
        /// </summary>
        private static Session _session;

        /// <summary>
        /// The current project
        /// </summary>
        private Project _currentProject;

        /// <summary>
        /// The user
        /// </summary>
        private UserInfo _user;

        private void OnUserChanging(UserInfo user)
        {
            UserChanging?.Invoke(this, new UserChangedEventArgs(user));
        }

        private void OnUserChanged(UserInfo user)
        {
            UserChanged?.Invoke(this, new UserChangedEventArgs(user));
        }

        private void OnSessionChanging(Guid sessionId)
        {
            SessionChanging?.Invoke(this, sessionId);
        }

        private void OnSessionChanged(Guid sessionId)
        {
            SessionChanged?.Invoke(this, sessionId);
        }

        private void OnProjectChanging(Project project)
        {
            ProjectChanging?.Invoke(this, new ProjectChangedEventArgs(project));
        }

        private void OnProjectChanged(Project project)
        {
            ProjectChanged?.Invoke(this, new ProjectChangedEventArgs(project));
        }


        public Session()
        {
        }

        /// <summary>
        /// Assigning through the properties runs the User setter, but no handler can be attached
        /// during construction, and a null user changes nothing.
        /// </summary>
        public Session(DbConnectionData connectionData, UserInfo user = null)
        {
            Connection = connectionData;
            User = user;
        }

        /// <summary>
        /// The singleton block  
        /// </summary>
        private static readonly object Padlock = new object();

        /// <summary>
        /// Gets the current SessionData.
        /// </summary>
        /// <value>The SessionData data.</value>
        public static Session Current
        {
            get
            {
                // Fast path without locking once the instance exists; the check is repeated inside
                // the lock so two threads racing on first access create one Session.
                if (_session != null)
                    return _session;
                lock (Padlock)
                {
                    if (_session == null)
                        _session = new Session();
                }
                return _session;
            }
        }

        /// <summary>
        /// Gets or sets the session identifier.
        /// </summary>
        /// <value>The session identifier.</value>
        public Guid SessionId
        {
            get { return _sessionId; }
            set
            {
                // The field is static, so setting the id on any instance changes it for all; the
                // event fires even when the value is unchanged.
                _sessionId = value;
                OnSessionChanging(_sessionId);
            }
        }

        private string _ruleHash;

        public string RuleHash
        {
            get { return _ruleHash; }
            set
            {
                // PropertyChanged fires only when the string value differs, so assigning the same
                // hash twice raises one notification.
                if (_ruleHash != value)
                {
                    _ruleHash = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("RuleHash"));
                }
            }
        }

        /// <summary>
        /// Gets or sets the user.
        /// </summary>
        /// <value>The user.</value>
        public UserInfo User
        {
            get { return _user; }
            set
            {
                // Setting the same instance again raises nothing; otherwise UserChanged fires only
                // after the field holds the new user.
                if (_user != value)
                {
                    OnUserChanging(value);
                    _user = value;
                    OnUserChanged(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the connection.
        /// </summary>
        /// <value>The connection.</value>
        public DbConnectionData Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }

        /// <summary>  
        /// Gets or sets the current project.
        /// </summary>
        /// <value>The current project.</value>
        public Project CurrentProject
        {
            get { return _currentProject; }
            set
            {
                if (_currentProject != value)
                {
                    OnProjectChanging(value);
                    _currentProject = value;
                    // Each project switch starts a new session id, set through Current rather than
                    // this; reading Current creates the shared instance if none exists yet.
                    Current.SessionId = Guid.NewGuid();

                    OnProjectChanged(value);
                }
            }
        }

        #region Public methods

        /// <summary>
        /// Logoffs this instance.
        /// </summary>
        public void LogOff()
        {
            // Clearing the project first means its events and the new session id fire while User
            // and Connection are still set; with no project selected no project events fire, and
            // Connection raises none.
            CurrentProject = null;
            Connection = null;
            User = null;
        }

        /// <summary>
        /// Reloads the current project
        /// </summary>
        public void ReloadProject()
        {
            // Raises only ProjectChanged with the current project, possibly null, without
            // ProjectChanging or a new session id.
            OnProjectChanged(CurrentProject);
        }

        #endregion

        /// <summary>
        /// Fields
        /// </summary>
        #region fields

        /// <summary>
        /// The session identifier
        /// </summary>
        private static Guid _sessionId;

        /// <summary>
        /// The connection data.
        /// </summary>
        private DbConnectionData _connection;

        #endregion


        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }

    /// <summary>
    /// Event data for UserChanging and UserChanged, carrying the user being assigned, which is null
    /// on log-off.
    /// </summary>
    public class UserChangedEventArgs : EventArgs
    {
        public UserChangedEventArgs(UserInfo user)
        {
            User = user;
        }


        public UserInfo User { get; set; }
    }
}
