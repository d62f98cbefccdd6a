namespace BrivoRia.Core.Entities.Security
{
    /// <summary>
    /// Roles of users.
    /// </summary>
    public enum UserRoles
    {
        /// <summary>
        /// Admin is 0, so a default UserRoles value is Admin.
        /// </summary>
        Admin = 0,
        User = 1,
        Viewer = 2
    }
}
