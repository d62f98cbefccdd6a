/*
 * Gives typed access to per-user settings through the shared Default instance. Each property reads
 * or writes its value by a key equal to its name and unboxes it to its type. It falls back to its
 * DefaultSettingValue until a value is stored.
 */
using System;
using System.Configuration;

namespace BrivoRia.Properties
{
    /// <summary>
    /// User settings of the program, kept by ApplicationSettingsBase in the user's user.config.
    /// FirstAppRun is true on a new installation and after a settings version change, so Program
    /// upgrades the previous values once.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared, synchronized instance, so a value set anywhere is seen by all readers. As
        /// with any ApplicationSettingsBase, changes persist only after Save.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FirstAppRun
        {
            // The indexer returns object, so the cast must name the exact stored type.
            get { return (bool)this["FirstAppRun"]; }
            set { this["FirstAppRun"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool RememberLoggedUser
        {
            // False by default, so no user is remembered until this is set.
            get { return (bool)this["RememberLoggedUser"]; }
            set { this["RememberLoggedUser"] = value; }
        }

        /// <summary>
        /// The settings infrastructure converts the default string to a Guid.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public Guid LastUsedProjectId
        {
            get { return (Guid)this["LastUsedProjectId"]; }
            set { this["LastUsedProjectId"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("00000000-0000-0000-0000-000000000000")]
        public Guid LastUsedStandardId
        {
            get { return (Guid)this["LastUsedStandardId"]; }
            set { this["LastUsedStandardId"] = value; }
        }

        /// <summary>
        /// The four dialog bounds all default to 0 until written.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int EditRawDataDialogHeight
        {
            get { return (int)this["EditRawDataDialogHeight"]; }
            set { this["EditRawDataDialogHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int EditRawDataDialogWidth
        {
            get { return (int)this["EditRawDataDialogWidth"]; }
            set { this["EditRawDataDialogWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int EditRawDataDialogTop
        {
            get { return (int)this["EditRawDataDialogTop"]; }
            set { this["EditRawDataDialogTop"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int EditRawDataDialogLeft
        {
            get { return (int)this["EditRawDataDialogLeft"]; }
            set { this["EditRawDataDialogLeft"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int RawDataMaxImageHeight
        {
            get { return (int)this["RawDataMaxImageHeight"]; }
            set { this["RawDataMaxImageHeight"] = value; }
        }

        /// <summary>
        /// The five scoring weights default to 100, 40, 20, 10 and 10.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public int ItemDefinitionScoring
        {
            get { return (int)this["ItemDefinitionScoring"]; }
            set { this["ItemDefinitionScoring"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("40")]
        public int RequiredAttributeScoring
        {
            get { return (int)this["RequiredAttributeScoring"]; }
            set { this["RequiredAttributeScoring"] = value; }
        }

        /// <summary>
        /// Key strings must match property names exactly, with spellings as they stand, or the
        /// indexer throws SettingsPropertyNotFoundException.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("20")]
        public int ScoringAtributeScoring
        {
            get { return (int)this["ScoringAtributeScoring"]; }
            set { this["ScoringAtributeScoring"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int DynamicAttributeScoring
        {
            get { return (int)this["DynamicAttributeScoring"]; }
            set { this["DynamicAttributeScoring"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public int DynamicValueScoring
        {
            get { return (int)this["DynamicValueScoring"]; }
            set { this["DynamicValueScoring"] = value; }
        }
    }
}
