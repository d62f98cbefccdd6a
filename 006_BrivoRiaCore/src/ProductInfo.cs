using System.Reflection;

namespace BrivoRia.Core
{
    public static class ProductInfo
    {
        /// <summary>
        /// Major.minor version of the running program.
        /// </summary>
        public static string ShortVersion
        {
            get
            {
                // The entry assembly is null when called from unmanaged code; this assembly's
                // version is used then.
                var version = (Assembly.GetEntryAssembly() ?? typeof(ProductInfo).Assembly).GetName().Version;
                return string.Format("{0}.{1}", version.Major, version.Minor);
            }
        }
    }
}
