/*
 * Serves the match screens' button pictures from the assembly's embedded resources through one
 * ResourceManager, created on first use. Each picture property asks the manager again on every
 * read, passing Culture, and casts the result to Bitmap.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace GardeLio.DataMatch.Properties
{
    /// <summary>
    /// The pictures of the match screens' buttons, read from Resources.resx; a picture the file
    /// does not hold is null and the button shows its caption only.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Created lazily by ResourceManager and then reused.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Null until set; with a null culture the manager uses the current UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name must match the name of the embedded resources in this
                    // assembly, or every lookup comes back empty.
                    resourceMan = new ResourceManager("GardeLio.DataMatch.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Affects only the pictures read after it is set.
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static Bitmap add2
        {
            // A stored object that is not a Bitmap would make this cast throw.
            get { return (Bitmap)ResourceManager.GetObject("add2", resourceCulture); }
        }

        internal static Bitmap apply
        {
            get { return (Bitmap)ResourceManager.GetObject("apply", resourceCulture); }
        }

        internal static Bitmap configure_32_321
        {
            get { return (Bitmap)ResourceManager.GetObject("configure_32_321", resourceCulture); }
        }

        internal static Bitmap contentautoarrange_32x32_green1
        {
            get { return (Bitmap)ResourceManager.GetObject("contentautoarrange_32x32_green1", resourceCulture); }
        }

        internal static Bitmap delete
        {
            get { return (Bitmap)ResourceManager.GetObject("delete", resourceCulture); }
        }

        internal static Bitmap document_edit_32
        {
            get { return (Bitmap)ResourceManager.GetObject("document_edit_32", resourceCulture); }
        }

        internal static Bitmap edit
        {
            get { return (Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
        }

        internal static Bitmap export
        {
            get { return (Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }

        internal static Bitmap forward_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("forward_32x32", resourceCulture); }
        }

        internal static Bitmap group_32x32_green2
        {
            get { return (Bitmap)ResourceManager.GetObject("group_32x32_green2", resourceCulture); }
        }

        internal static Bitmap merge_cells_ok_32
        {
            get { return (Bitmap)ResourceManager.GetObject("merge_cells_ok_32", resourceCulture); }
        }

        internal static Bitmap refresh
        {
            get { return (Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
        }

        internal static Bitmap substract2
        {
            get { return (Bitmap)ResourceManager.GetObject("substract2", resourceCulture); }
        }

        internal static Bitmap undo_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("undo_32x32", resourceCulture); }
        }

        internal static Bitmap wizard_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("wizard_32x32", resourceCulture); }
        }
    }
}
