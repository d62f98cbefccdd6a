/*
 * Carries the Project an event refers to; the constructor stores it and the property can still be
 * replaced afterwards.
 */
using System;


namespace BrivoRia.Core.Entities.Security
{
    /// <summary>
    /// Аргументы события изменения проекта
    /// </summary>
    public class ProjectChangedEventArgs : EventArgs
    {
        public ProjectChangedEventArgs(Project project)
        {
            Project = project;
        }

        private Project _project;
        public Project Project
        {
            get { return _project; }
            set { _project = value; }
        }

    }
}
