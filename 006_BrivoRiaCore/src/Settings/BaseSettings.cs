/*
 * Holds queued setting values for one group of the current project and writes them to the
 * ProjectSettings table. Derived classes supply the group name through SettingsTypeName, queue
 * changes with SaveValue and read through the typed Load helpers. The Load helpers query the
 * database on every call and fall back to a default when there is no current project or the stored
 * text does not parse. Save replaces the rows for the queued keys in one transaction and then
 * empties the queue; Reload only empties it. Session.Current supplies the connection, project and
 * user, so Save needs a current project and user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrivoRia.Core.DataStorage;
using BrivoRia.Core.Entities.Security;
using System.Linq;
using System.Transactions;

namespace BrivoRia.Core.Settings
{
    public abstract class BaseSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Queued values, keyed by property name and held as text. SaveValue fills this; Save
        /// writes and clears it, and Reload clears it. The typed Load helpers do not read it, so a
        /// queued value reaches them only after Save.
        /// </summary>
        protected Dictionary<string, string> settings;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds one object together with the time it was last set. That time is also reset
        /// whenever the session's project changes.
        /// </summary>
        protected class ObjectCache
        {
            private object value;
            private DateTime loaded;

            public ObjectCache(object value)
            {
                Value = value;
                LoadDate = DateTime.Now;
                // Each instance subscribes to the session event, so its expiry follows project
                // switches for as long as the subscription exists.
                Session.Current.ProjectChanged += (o, a) =>
                    {
                        // Pushing the load date a year back makes IsExpired true on the next
                        // check.
                        LoadDate = DateTime.Now.AddYears(-1);
                    };
            }
            public DateTime LoadDate 
            {
                get { return loaded; }
                set
                {
                    loaded = value;
                }
            }

            public object Value
            {
                get { return value; }
                set
                {
                    this.value = value;
                    LoadDate = DateTime.Now;
                }
            }

            public bool IsExpired
            {
                get
                {
                    // A value set 61 seconds ago is expired; one set exactly 60 seconds ago is
                    // not.
                    if (DateTime.Now - LoadDate > new TimeSpan(0, 1, 0))
                        return true;
                    return false;
                }
            }
        }

        protected BaseSettings()
        {
            settings = new Dictionary<string, string>();
        }

        /// <summary>
        /// Save all settings of the current group
        /// </summary>
        public virtual void Save()
        {
            // Locking the instance keeps SaveValue and Reload from changing the dictionary while
            // it is written and cleared.
            lock (this)
            {
                using (PMDataContext dataContext = new PMDataContext(Session.Current.Connection.ConnectionString))
                {
                    // The delete and the inserts commit together. If SubmitChanges throws, the
                    // scope is disposed without Complete, the work rolls back, and the queue is
                    // kept because Clear is never reached.
                    using (TransactionScope scope = new TransactionScope())
                    {
                        // Removes only rows of this project and group whose key is queued, so
                        // settings not set since the last save keep their stored rows.
                        dataContext.ProjectSettings.DeleteAllOnSubmit(dataContext.ProjectSettings
                            .Where(a => a.ProjectId == Session.Current.CurrentProject.Id
                                        && a.Group == SettingsTypeName && settings.Keys.Contains(a.Setting)));
                        foreach (var key in settings.Keys)
                        {
                            // A null queued value is inserted with a null Value, and CreatedBy
                            // records the saving user.
                            ProjectSetting projectSetting = new ProjectSetting
                            {
                                Setting = key,
                                Value = settings[key],
                                ProjectId = Session.Current.CurrentProject.Id,
                                Group = SettingsTypeName,
                                CreatedBy = Session.Current.User.Id
                            };
                            dataContext.ProjectSettings.InsertOnSubmit(projectSetting);
                        }
                        dataContext.SubmitChanges();
                        scope.Complete();
                    }
                }
                // Once committed, the queue is emptied, so the next Save writes nothing unless new
                // values are queued.
                settings.Clear();
            }
        }

        /// <summary>
        /// Reload settings of the current project and current user
        /// </summary>
        public void Reload()
        {
            lock (this)
            {
                // Loads always read the database, so clearing the queue is all a reload needs; any
                // unsaved changes are dropped.
                settings.Clear();
            }
        }
		
		protected void SaveValue(string propertyName, object value, bool riseEvent = false)
        {
            lock (this)
            {
            // Stores the value's ToString text, or null for null, and a later call for the same
            // name overwrites it. For example, the int 500 becomes "500" and true becomes "True",
            // which bool.TryParse reads back.
            settings[propertyName] = value != null
                                         ? value.ToString()
                                         : null;
            if (riseEvent)
            {
                // Copying the handler before the null check avoids calling a handler list that was
                // emptied in between.
                var handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs(propertyName));
            }
			}
        }

        /// <summary>
        /// Group name that scopes every row this instance reads and writes.
        /// </summary>
        protected abstract string SettingsTypeName { get; }

        protected string LoadValue(string propertyName, string groupName)
        {
            using (PMDataContext dataContext = new PMDataContext(Session.Current.Connection.ConnectionString))
            {

                // SingleOrDefault gives null when no row matches and throws if more than one does.
                // Save's delete-then-insert keeps one row per key.
                var val = (from settings in dataContext.ProjectSettings
                           where settings.ProjectId == Session.Current.CurrentProject.Id
                                 && settings.Group == groupName
                                 && settings.Setting == propertyName
                           select settings.Value).SingleOrDefault<string>();
                return val;
            }
        }

        protected bool LoadBoolValue(string propertyName, bool defaultValue = false)
        {
            bool val;
            // No current project, a missing row (null) or unparsable text all yield the default.
            // The project check runs first, so LoadValue is never called without a project.
            if (Session.Current.CurrentProject == null || !bool.TryParse(LoadValue(propertyName, SettingsTypeName), out val))
                val = defaultValue;
            return val;
        }

        protected int LoadIntValue(string propertyName, int defaultValue = 0)
        {
            int val;
            if (Session.Current.CurrentProject == null || !int.TryParse(LoadValue(propertyName, SettingsTypeName), out val))
                val = defaultValue;
            return val;
        }

        /// <summary>
        /// The default is a single space, not an empty string. A stored empty string also counts as
        /// unset and yields the default.
        /// </summary>
        protected string LoadStringValue(string propertyName, string defaultValue = " ")
        {
            var val = Session.Current.CurrentProject != null ? LoadValue(propertyName, SettingsTypeName) : null;
            if (Session.Current.CurrentProject == null || string.IsNullOrEmpty(val))
                val = defaultValue;
            return val;
        }

        protected char LoadCharValue(string propertyName, char defaultValue = (char)0)
        {
            char val;
            // char.TryParse succeeds only for a one-character string, so "ab" or a missing row
            // gives the default.
            if (Session.Current.CurrentProject == null ||
                !char.TryParse(LoadValue(propertyName, SettingsTypeName), out val))
                val = defaultValue;
            return val;
        }

        /// <summary>
        /// Check access to some setting by roles
        /// </summary>
        /// <param name="roles">User Roles</param>
        protected void CheckAccess(params UserRoles[] roles)
        {
            // An empty role list always throws, since it contains no role.
            if (!roles.Contains(Session.Current.User.Role))
                throw new UnauthorizedAccessException("Insufficient rights to change this data.");
        }
    }
}
