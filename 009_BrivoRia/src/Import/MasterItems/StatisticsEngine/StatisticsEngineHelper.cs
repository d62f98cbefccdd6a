/*
 * Turns statistics parameter types into display labels, tooltips and chart colors. GetNameByType
 * is the single source of label text. The other two methods take a label string, find the enum
 * member whose GetNameByType label matches it, and then switch on that member. Renaming a label in
 * GetNameByType therefore changes which strings GetTooltipByLabelName and GetColorByName
 * recognize. A caller still holding the old text gets an empty string or Color.Empty back. All
 * three are stateless extension methods.
 */
using System.Drawing;
using BrivoRia.BusinessLayer.Entities;
using BrivoRia.Import.MasterItems.StatisticsEngine.StatisticsParameters;

namespace BrivoRia.Import.MasterItems.StatisticsEngine
{
    public static class StatisticsEngineHelper
    {
        /// <summary>
        /// Maps each listed type to a fixed display label; the listed labels are distinct, which
        /// keeps the reverse lookups below unambiguous.
        /// </summary>
        public static string GetNameByType(this StatisticsParameterType type)
        {
            switch (type)
            {
                case StatisticsParameterType.TotalCount: return "Total Items";
                case StatisticsParameterType.TotalUnique: return "Potential Unique Items";
                case StatisticsParameterType.TotalDuplicates: return "Total Duplicates";
                case StatisticsParameterType.TotalUniqueWithDuplicates: return "Total Unique Items With Duplicates";
                case StatisticsParameterType.TotalUniqueWithoutDuplicates: return "Total Unique Items Without Duplicates";
                case StatisticsParameterType.MasterCount: return "Total Actual Master Items";
                case StatisticsParameterType.NonMasterCount: return "Non-Master Items";
                case StatisticsParameterType.GroupsWithMaster: return "Item Name Groups With Master";
                case StatisticsParameterType.GroupsWithoutMaster: return "Item Name Groups Without Master";
                case StatisticsParameterType.UniqueWithDuplicatesAndMaster: return "Unique Items With Duplicates And Master";
                case StatisticsParameterType.UniqueMaster: return "Unique Master Items";
                case StatisticsParameterType.TotalNew: return "New Items";
                case StatisticsParameterType.PotentialDuplicates: return "Potential Duplicates";
                // Any value not listed above, such as an arbitrary integer cast to the enum, gets
                // this text instead of throwing.
                default: return "Unknown parameter!";
            }
        }

        /// <summary>
        /// Returns tooltip text for a label. Types that carry an explanation get a bold title, a
        /// line break and a sentence, while the rest get the bare label.
        /// </summary>
        public static string GetTooltipByLabelName(this string labelName)
        {
            // Null or empty labels return an empty string before any enum scan.
            if (string.IsNullOrEmpty(labelName)) return string.Empty;
            // Scans every enum member in declaration order and compares case-insensitively with
            // the invariant culture, so "new items" matches TotalNew; the first match decides the
            // result.
            foreach (var type in System.Enum.GetValues(typeof(StatisticsParameterType)))
                if (labelName.Equals(((StatisticsParameterType)type).GetNameByType(), System.StringComparison.InvariantCultureIgnoreCase))
                    switch ((StatisticsParameterType)type)
                    {
                        case StatisticsParameterType.TotalCount: return "Total Items";
                        case StatisticsParameterType.TotalUnique: return "<b>Potential Unique Items</b><br>These are items that have not matched an item name within the total items count";
                        case StatisticsParameterType.TotalDuplicates: return "<b>Total Duplicates</b><br>This is a count of the items that you have assigned duplicate status";
                        case StatisticsParameterType.TotalUniqueWithDuplicates: return "Total Unique Items With Duplicates";
                        case StatisticsParameterType.TotalUniqueWithoutDuplicates: return "Total Unique Items Without Duplicates";
                        case StatisticsParameterType.MasterCount: return "<b>Total Actual Master Items</b><br>This is  a count of the items that you have applied Master Items status";
                        case StatisticsParameterType.NonMasterCount: return "Non-Master Items";
                        case StatisticsParameterType.GroupsWithMaster: return "<b>Item Name Groups With Master</b><br>This is a count of item name groups that contain at least one master item";
                        case StatisticsParameterType.GroupsWithoutMaster: return "<b>Item Name Groups Without Master</b><br>This is a count of item name groups which do not have an assigned master item";
                        case StatisticsParameterType.UniqueWithDuplicatesAndMaster: return "Unique Items With Duplicates And Master";
                        case StatisticsParameterType.UniqueMaster: return "Unique Master Items";
                        case StatisticsParameterType.TotalNew: return "<b>New Items</b><br>These are new items that you have imported that have not yet been processed";
                        case StatisticsParameterType.PotentialDuplicates: return "<b>Potential Duplicates</b><br>These are items that have a match on the item name has been detected within the total items count";
                        // Reached only when the label matched a member that has no case above; the
                        // label is reused as both the bold title and the body.
                        default: return $"<b>{labelName}</b><br>{labelName}";
                    }
            // A label matching no member yields an empty string rather than null.
            return string.Empty;
        }

        /// <summary>
        /// Picks a chart color for a label by the same label-to-type lookup as the tooltip method,
        /// so both accept the same strings.
        /// </summary>
        public static Color GetColorByName(this string labelName)
        {
            if (string.IsNullOrEmpty(labelName)) return Color.Empty;
            foreach (var type in System.Enum.GetValues(typeof(StatisticsParameterType)))
                if (labelName.Equals(((StatisticsParameterType)type).GetNameByType(), System.StringComparison.InvariantCultureIgnoreCase))
                    switch ((StatisticsParameterType)type)
                    {
                        // NonMasterCount and PotentialDuplicates both map to Orange, and
                        // TotalUnique and TotalUniqueWithoutDuplicates both map to Gray, so color
                        // alone does not identify a series.
                        case StatisticsParameterType.TotalCount: return Color.Orchid;
                        case StatisticsParameterType.TotalUnique: return Color.Gray;
                        case StatisticsParameterType.TotalDuplicates: return Color.FromArgb(192, 80, 77);
                        case StatisticsParameterType.TotalUniqueWithDuplicates: return Color.Black;
                        case StatisticsParameterType.TotalUniqueWithoutDuplicates: return Color.Gray;
                        case StatisticsParameterType.MasterCount: return Color.FromArgb(155, 187, 89);
                        case StatisticsParameterType.NonMasterCount: return Color.Orange;
                        case StatisticsParameterType.GroupsWithMaster: return Color.Yellow;
                        case StatisticsParameterType.GroupsWithoutMaster: return Color.Magenta;
                        case StatisticsParameterType.UniqueWithDuplicatesAndMaster: return Color.Olive;
                        case StatisticsParameterType.UniqueMaster: return Color.Navy;
                        case StatisticsParameterType.TotalNew: return Color.FromArgb(79, 129, 189);
                        case StatisticsParameterType.PotentialDuplicates: return Color.Orange;
                        default: return Color.Empty;
                    }
            // Null, empty or unmatched labels all yield Color.Empty.
            return Color.Empty;
        }
    }
}
