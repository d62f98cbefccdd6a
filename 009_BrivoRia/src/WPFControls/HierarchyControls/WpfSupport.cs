using System;
using System.Reflection;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// Whether WPF and its WinForms host can be loaded here (Mono has neither).
    /// </summary>
    public static class WpfSupport
    {
        /// <summary>
        /// Lazy, so the loads are tried once per process and the result is cached; a failure is
        /// never retried.
        /// </summary>
        private static readonly Lazy<bool> isAvailable = new Lazy<bool>(() =>
        {
            try
            {
                Assembly.Load("PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
                Assembly.Load("WindowsFormsIntegration, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
                return true;
            }
            catch (Exception)
            {
                // Any load error, such as a missing file or a bad image, counts as unavailable.
                return false;
            }
        });

        public static bool IsAvailable
        {
            get { return isAvailable.Value; }
        }
    }
}
