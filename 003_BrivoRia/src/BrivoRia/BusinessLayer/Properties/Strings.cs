/*
 * Fixed English texts, each returned by a static read-only property: Strings holds the texts for
 * importing projects and LogRes holds one for the log. None of them has a format placeholder, so
 * each can be shown as it is, without string.Format.
 */
namespace BrivoRia.BusinessLayer
{
    /// <summary>
    /// Texts of the import and export of projects.
    /// </summary>
    public static class Strings
    {
        public static string NoProjectToImport
        {
            get { return "The file holds no project to import."; }
        }

        public static string ProjectIdExists
        {
            get { return "A project with the same id already exists."; }
        }

        public static string AutoImportedFromHierarchy
        {
            get { return "Imported from hierarchy"; }
        }

        public static string PropertyCategoryDefault
        {
            get { return "Default"; }
        }
    }

    /// <summary>
    /// Texts of the log.
    /// </summary>
    public static class LogRes
    {
        public static string DataSourceService_DataSourceService_UpdateProductItemTypes_E
        {
            get { return "Updating the product item types failed."; }
        }
    }
}
