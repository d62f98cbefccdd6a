using System;

namespace BrivoRia.Core.Entities.Security
{
    /// <summary>
    /// The project a session works in.
    /// </summary>
    public class Project
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsDeleted { get; set; }
    }
}
