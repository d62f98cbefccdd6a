/*
 * Exposes the CategorySpecificMatch group's matching settings through one shared instance. Each
 * getter reads the database through BaseSettings with a fallback default, each setter only queues
 * text, and Save checks the user's role before writing the queue.
 */
using BrivoRia.Core.Entities.Security;
using Entities = BrivoRia.Core.DataStorage;

namespace BrivoRia.Core.Settings
{
    public class CategorySpecificMatchSettings : BaseSettings
    {

        protected internal CategorySpecificMatchSettings()
        {
        }

        /// <summary>
        /// Created once with the type; Current returns this same object. The protected internal
        /// constructor allows no other creation outside the assembly except by derived types.
        /// </summary>
        private static readonly CategorySpecificMatchSettings instance = new CategorySpecificMatchSettings();

        protected override string SettingsTypeName
        {
            get { return "CategorySpecificMatch"; }
        }

        public static CategorySpecificMatchSettings Current
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Amount of rows returned by query
        /// </summary>
        public int ResultRowsLimit
        {
            get
            {
                // Falls back to 500000 when there is no project or no parsable stored value. A
                // value set here is not returned until Save writes it.
                return LoadIntValue("ResultRowsLimit", 500000);
            }
            set
            {
                SaveValue("ResultRowsLimit", value);
            }
        }

        public int MinimumMatchingScore
        {
            get
            {
                return LoadIntValue("MinimumMatchingScore", 50);
            }
            set
            {
                SaveValue("MinimumMatchingScore", value);
            }
        }

        public bool UseMultiDataSourceMatch
        {
            get
            {
                return LoadBoolValue("UseMultiDataSourceMatch");
            }
            set
            {
                SaveValue("UseMultiDataSourceMatch", value);
            }
        }

        public override void Save()
        {
            // Only the Admin and User roles may save. Any other role gets
            // UnauthorizedAccessException, and the queue stays intact.
            CheckAccess(UserRoles.Admin, UserRoles.User);
            base.Save();
        }
    }
}
