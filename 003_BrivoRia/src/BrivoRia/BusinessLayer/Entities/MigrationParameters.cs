/*
 * Bundles a source connection string, a project name, a description and migration options.
 * ProjectId is not set by the constructor and stays Guid.Empty until assigned.
 */
using System;

namespace BrivoRia.BusinessLayer.Entities
{
    public class MigrationParameters {
        public MigrationParameters(string sourceConnectionString, string projectName, string projectDescription, MigrationOptons projectoptions) {
            SourceConnectionString = sourceConnectionString;
            ProjectName = projectName;
            ProjectDescription = projectDescription;
            options = projectoptions;
        }

        public string SourceConnectionString { get; set; }
        public string ProjectName { get; set; }
        public string ProjectDescription { get; set; }
        public Guid ProjectId { get; set; }

        /// <summary>
        /// This is a public field rather than a property, so property-based data binding does not
        /// see it.
        /// </summary>
        public MigrationOptons options;
    }
}
