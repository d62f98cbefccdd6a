using System;

namespace BrivoRia.Core.Entities.Security
{
    /// <summary>
    /// The user of a session.
    /// </summary>
    public class UserInfo
    {
        public Guid Id { get; set; }

        public string Login { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// First and last name joined by a space; a missing part is left out.
        /// </summary>
        public string FullName
        {
            get { return string.Join(" ", new[] { FirstName, LastName }).Trim(); }
        }

        public string Description { get; set; }

        public UserRoles Role { get; set; }

        public string MobilePhone { get; set; }

        public string WorkPhone { get; set; }
    }
}
