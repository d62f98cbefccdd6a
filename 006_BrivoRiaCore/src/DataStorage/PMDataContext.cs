using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace BrivoRia.Core.DataStorage
{
    /// <summary>
    /// LINQ to SQL context over the project settings of the product database.
    /// </summary>
    [Database]
    public class PMDataContext : DataContext
    {
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        public PMDataContext(string connection)
            : base(connection, mappingSource)
        {
        }

        public Table<ProjectSetting> ProjectSettings
        {
            get { return GetTable<ProjectSetting>(); }
        }

        /// <summary>
        /// Keys of project settings as the settings classes store them.
        /// </summary>
        public static class PMProjectSettingCodes
        {
            /// <summary>
            /// ImportSettings.CreateSpecialAttribute.
            /// </summary>
            public const string IS_SPECIAL_EXISTS = "createSpecialAttribute";
        }
    }
}
