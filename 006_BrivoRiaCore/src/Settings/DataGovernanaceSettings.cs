using BrivoRia.Core.Entities.Security;
using Entities = BrivoRia.Core.DataStorage;

namespace BrivoRia.Core.Settings
{
    /// <summary>
    /// Unlike CategorySpecificMatchSettings, these getters return an unsaved value first and only
    /// then read the database. The setters raise PropertyChanged.
    /// </summary>
    public class DataGovernanaceSettings : BaseSettings
    {
        public DataGovernanaceSettings()
        {
        }

        private static readonly DataGovernanaceSettings instance = new DataGovernanaceSettings();

        protected override string SettingsTypeName
        {
            get { return "DataGovernanace"; }
        }

        public static DataGovernanaceSettings Current
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// How many attributes to focus
        /// </summary>
        public byte AttributeAmmountInFocus
        {
            get
            {
                // The text is parsed as int and then cast to byte. In an unchecked context a
                // stored 300 reads back as 44 (300 - 256).
                return settings.ContainsKey("AttributeAmmountInFocus") ?
                    (byte)int.Parse(settings["AttributeAmmountInFocus"]) :
                    (byte)LoadIntValue("AttributeAmmountInFocus", AttributeAmmountInFocusDefault());
            }
            set
            {
                // Assigning the current value does nothing and raises no event. The comparison
                // itself may query the database.
                if (value != AttributeAmmountInFocus)
                    SaveValue("AttributeAmmountInFocus", value, true);
            }
        }

        /// <summary>
        /// Max. ammount of categories to be determinated.
        /// </summary>
        public byte CategoryAmmountInFocus
        {
            get
            {
                return settings.ContainsKey("CategoryAmmountInFocus") ?
                    (byte)int.Parse(settings["CategoryAmmountInFocus"]) :
                    (byte)LoadIntValue("CategoryAmmountInFocus", CategoryAmmountInFocusDefault());
            }
            set
            {
                if (value != CategoryAmmountInFocus)
                    SaveValue("CategoryAmmountInFocus", value, true);
            }
        }

        /// <summary>
        /// Minimal value for categorization of record
        /// </summary>
        public byte CategorizationThreshold
        {
            get
            {
                return settings.ContainsKey("CategorizationThreshold") ?
                    (byte)int.Parse(settings["CategorizationThreshold"]) :
                    (byte)LoadIntValue("CategorizationThreshold", CategorizationThresholdDefault());
            }
            set
            {
                if (value != CategorizationThreshold)
                    SaveValue("CategorizationThreshold", value, true);
            }
        }

        /// <summary>
        /// If the input string has more words than threshold, result string will be shorted to threashold words.
        /// </summary>
        public int DescriptionLengthThreshold
        {
            get
            {
                // Kept as int, so unlike the byte settings above there is no truncation.
                return settings.ContainsKey("DescriptionLengthThreshold") ?
                    int.Parse(settings["DescriptionLengthThreshold"]) :
                    LoadIntValue("DescriptionLengthThreshold", DescriptionLengthThresholdDefault());
            }
            set
            {
                if (value != DescriptionLengthThreshold)
                    SaveValue("DescriptionLengthThreshold", value, true);
            }
        }

        /// <summary>
        /// Number of attributes in focus per category. 0&lt;=x&lt;=255
        /// </summary>
        private byte AttributeAmmountInFocusDefault()
        {
            return 10;
        }

        /// <summary>
        /// Limit for the number of words to be processed for each word. 0&lt;=x&lt;=50 (.5 by default)
        /// </summary>
        private byte CategorizationThresholdDefault()
        {
            return 5;
        }

        /// <summary>
        /// Number of category matches for each cell. 0&lt;=x&lt;=50
        /// </summary>
        private byte CategoryAmmountInFocusDefault()
        {
            return 10;
        }

        /// <summary>
        /// If the input string has more words than threshold, result string will be shorted to threashold words.
        /// </summary>
        private int DescriptionLengthThresholdDefault()
        {
            return 5;
        }

        /// <summary>
        /// Only Admin and User may save. Other roles get UnauthorizedAccessException.
        /// </summary>
        public override void Save()
        {
            CheckAccess(UserRoles.Admin, UserRoles.User);
            base.Save();
        }
    }
}
