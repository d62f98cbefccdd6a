/*
 * Fixed English texts of the business layer, each returned by a static read-only property.
 */
namespace BrivoRia.BusinessLayer.Properties
{
    /// <summary>
    /// Texts of the business layer.
    /// </summary>
    public static class Resources
    {
        public static string ExceptionNonPersistentClass
        {
            get { return "The class is not mapped to a database table."; }
        }

        public static class Messages
        {
            public static string DataSource_GetAllItemsList_SourceNameCutSymbols
            {
                get { return "..."; }
            }

            public static string ErrorLongStringAlert
            {
                // A format string: {0} takes the start of the text and {1} the property name.
                get { return "The text '{0}...' is too long for the property '{1}'."; }
            }
        }
    }
}
