/*
 * Gives typed access to the images embedded in the program's resources. Each static property asks
 * one lazily created ResourceManager for the entry named by its key string, using the Culture set
 * here, and casts the result to Bitmap.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace BrivoRia.Properties
{
    /// <summary>
    /// Pictures of the program, read from the embedded Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// Created on the first read of ResourceManager and reused by every image property after
        /// that.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Null until set; a null culture makes each lookup use the current thread's UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// EditorBrowsable Advanced only hides this member from some editor completion lists; it
        /// stays callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The base name must match the embedded Resources.resources name in this assembly,
                // or the first lookup throws MissingManifestResourceException.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("BrivoRia.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Culture is static, so setting it changes the images returned on all threads from then
        /// on.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// Each key string equals its property name. Renaming the resx entry means changing the
        /// string too, or the lookup finds nothing.
        /// </summary>
        internal static Bitmap GardeLioIcon
        {
            get { return (Bitmap)ResourceManager.GetObject("GardeLioIcon", resourceCulture); }
        }

        /// <summary>
        /// A key with no entry makes GetObject return null, so the property returns null instead of
        /// throwing.
        /// </summary>
        internal static Bitmap GoogleSearch
        {
            get { return (Bitmap)ResourceManager.GetObject("GoogleSearch", resourceCulture); }
        }

        /// <summary>
        /// An entry stored as another type, such as an Icon, makes the cast throw
        /// InvalidCastException.
        /// </summary>
        internal static Bitmap SendCurrent_16X16
        {
            get { return (Bitmap)ResourceManager.GetObject("SendCurrent_16X16", resourceCulture); }
        }

        internal static Bitmap SendSeveral_16X16
        {
            get { return (Bitmap)ResourceManager.GetObject("SendSeveral_16X16", resourceCulture); }
        }

        /// <summary>
        /// Lookups are case-sensitive by default, so lower-case keys like this one must keep their
        /// exact spelling.
        /// </summary>
        internal static Bitmap about
        {
            get { return (Bitmap)ResourceManager.GetObject("about", resourceCulture); }
        }

        /// <summary>
        /// add1 and add2 are separate entries; nothing here links them or chooses between them.
        /// </summary>
        internal static Bitmap add1
        {
            get { return (Bitmap)ResourceManager.GetObject("add1", resourceCulture); }
        }

        internal static Bitmap add2
        {
            get { return (Bitmap)ResourceManager.GetObject("add2", resourceCulture); }
        }

        internal static Bitmap alert_yellow
        {
            get { return (Bitmap)ResourceManager.GetObject("alert_yellow", resourceCulture); }
        }

        /// <summary>
        /// apply, apply1 and apply_16 are three distinct keys, each looked up on its own.
        /// </summary>
        internal static Bitmap apply
        {
            get { return (Bitmap)ResourceManager.GetObject("apply", resourceCulture); }
        }

        internal static Bitmap apply1
        {
            get { return (Bitmap)ResourceManager.GetObject("apply1", resourceCulture); }
        }

        internal static Bitmap apply_16
        {
            get { return (Bitmap)ResourceManager.GetObject("apply_16", resourceCulture); }
        }

        internal static Bitmap ball_white_16
        {
            get { return (Bitmap)ResourceManager.GetObject("ball_white_16", resourceCulture); }
        }

        internal static Bitmap ball_yellow_16
        {
            get { return (Bitmap)ResourceManager.GetObject("ball_yellow_16", resourceCulture); }
        }

        internal static Bitmap book_32_violet
        {
            get { return (Bitmap)ResourceManager.GetObject("book_32_violet", resourceCulture); }
        }

        internal static Bitmap button_blue_alt_16
        {
            get { return (Bitmap)ResourceManager.GetObject("button_blue_alt_16", resourceCulture); }
        }

        internal static Bitmap button_green_alt_16
        {
            get { return (Bitmap)ResourceManager.GetObject("button_green_alt_16", resourceCulture); }
        }

        /// <summary>
        /// No image is cached here: every read of a property calls GetObject again, so code that
        /// uses one image often can keep the result.
        /// </summary>
        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close", resourceCulture); }
        }

        internal static Bitmap configure
        {
            get { return (Bitmap)ResourceManager.GetObject("configure", resourceCulture); }
        }

        internal static Bitmap configure_32_32
        {
            get { return (Bitmap)ResourceManager.GetObject("configure_32_32", resourceCulture); }
        }

        /// <summary>
        /// The gray entries are stored images of their own; nothing here derives them from the
        /// colored ones.
        /// </summary>
        internal static Bitmap configure_32_32_gray
        {
            get { return (Bitmap)ResourceManager.GetObject("configure_32_32_gray", resourceCulture); }
        }

        internal static Bitmap copy
        {
            get { return (Bitmap)ResourceManager.GetObject("copy", resourceCulture); }
        }

        /// <summary>
        /// delete, delete2 and delete_16 are three separate entries, just as trash_16 and remove_16
        /// further down are.
        /// </summary>
        internal static Bitmap delete
        {
            get { return (Bitmap)ResourceManager.GetObject("delete", resourceCulture); }
        }

        internal static Bitmap delete2
        {
            get { return (Bitmap)ResourceManager.GetObject("delete2", resourceCulture); }
        }

        internal static Bitmap delete_16
        {
            get { return (Bitmap)ResourceManager.GetObject("delete_16", resourceCulture); }
        }

        /// <summary>
        /// edit, edit1 and edit2 likewise resolve to three separate entries.
        /// </summary>
        internal static Bitmap edit
        {
            get { return (Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
        }

        internal static Bitmap edit1
        {
            get { return (Bitmap)ResourceManager.GetObject("edit1", resourceCulture); }
        }

        internal static Bitmap edit2
        {
            get { return (Bitmap)ResourceManager.GetObject("edit2", resourceCulture); }
        }

        /// <summary>
        /// When the given culture has no entry for a key, the ResourceManager falls back to parent
        /// cultures and finally to the neutral resources in this assembly.
        /// </summary>
        internal static Bitmap execute
        {
            get { return (Bitmap)ResourceManager.GetObject("execute", resourceCulture); }
        }

        internal static Bitmap export
        {
            get { return (Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }

        internal static Bitmap exportButton_16
        {
            get { return (Bitmap)ResourceManager.GetObject("exportButton_16", resourceCulture); }
        }

        /// <summary>
        /// export_161 is its own key, apart from export and exportButton_16.
        /// </summary>
        internal static Bitmap export_161
        {
            get { return (Bitmap)ResourceManager.GetObject("export_161", resourceCulture); }
        }

        internal static Bitmap export_gray
        {
            get { return (Bitmap)ResourceManager.GetObject("export_gray", resourceCulture); }
        }

        internal static Bitmap file_edit
        {
            get { return (Bitmap)ResourceManager.GetObject("file_edit", resourceCulture); }
        }

        /// <summary>
        /// help and help1 are two entries; the property name alone selects which one is returned.
        /// </summary>
        internal static Bitmap help
        {
            get { return (Bitmap)ResourceManager.GetObject("help", resourceCulture); }
        }

        internal static Bitmap help1
        {
            get { return (Bitmap)ResourceManager.GetObject("help1", resourceCulture); }
        }

        internal static Bitmap icon_without_background_3
        {
            get { return (Bitmap)ResourceManager.GetObject("icon_without_background_3", resourceCulture); }
        }

        internal static Bitmap import
        {
            get { return (Bitmap)ResourceManager.GetObject("import", resourceCulture); }
        }

        /// <summary>
        /// import, import_161 and import_gray are separate keys, in the same way as the export
        /// entries.
        /// </summary>
        internal static Bitmap import_161
        {
            get { return (Bitmap)ResourceManager.GetObject("import_161", resourceCulture); }
        }

        internal static Bitmap import_gray
        {
            get { return (Bitmap)ResourceManager.GetObject("import_gray", resourceCulture); }
        }

        internal static Bitmap info2
        {
            get { return (Bitmap)ResourceManager.GetObject("info2", resourceCulture); }
        }

        internal static Bitmap key
        {
            get { return (Bitmap)ResourceManager.GetObject("key", resourceCulture); }
        }

        internal static Bitmap key1
        {
            get { return (Bitmap)ResourceManager.GetObject("key1", resourceCulture); }
        }

        internal static Bitmap lamp_on_24
        {
            get { return (Bitmap)ResourceManager.GetObject("lamp_on_24", resourceCulture); }
        }

        /// <summary>
        /// Read like every other entry: whatever the resx holds under this key is cast to Bitmap.
        /// </summary>
        internal static Bitmap loading
        {
            get { return (Bitmap)ResourceManager.GetObject("loading", resourceCulture); }
        }

        internal static Bitmap mail_32
        {
            get { return (Bitmap)ResourceManager.GetObject("mail_32", resourceCulture); }
        }

        internal static Bitmap misc_green
        {
            get { return (Bitmap)ResourceManager.GetObject("misc_green", resourceCulture); }
        }

        /// <summary>
        /// misc_green and misc_red are looked up independently, and neither getter checks the
        /// other.
        /// </summary>
        internal static Bitmap misc_red
        {
            get { return (Bitmap)ResourceManager.GetObject("misc_red", resourceCulture); }
        }

        internal static Bitmap move
        {
            get { return (Bitmap)ResourceManager.GetObject("move", resourceCulture); }
        }

        /// <summary>
        /// The four navigate entries are separate keys, and their order here has no effect on
        /// lookup.
        /// </summary>
        internal static Bitmap navigate_beginning
        {
            get { return (Bitmap)ResourceManager.GetObject("navigate_beginning", resourceCulture); }
        }

        internal static Bitmap navigate_end
        {
            get { return (Bitmap)ResourceManager.GetObject("navigate_end", resourceCulture); }
        }

        internal static Bitmap navigate_left
        {
            get { return (Bitmap)ResourceManager.GetObject("navigate_left", resourceCulture); }
        }

        internal static Bitmap navigate_right
        {
            get { return (Bitmap)ResourceManager.GetObject("navigate_right", resourceCulture); }
        }

        /// <summary>
        /// pack, package and unpack are plain lookups that share nothing beyond the
        /// ResourceManager.
        /// </summary>
        internal static Bitmap pack
        {
            get { return (Bitmap)ResourceManager.GetObject("pack", resourceCulture); }
        }

        internal static Bitmap package
        {
            get { return (Bitmap)ResourceManager.GetObject("package", resourceCulture); }
        }

        internal static Bitmap play
        {
            get { return (Bitmap)ResourceManager.GetObject("play", resourceCulture); }
        }

        internal static Bitmap redo_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("redo_32x32", resourceCulture); }
        }

        /// <summary>
        /// refresh, refresh1, refresh_16_grey and reload_alt are four separate lookups. Key
        /// spellings differ, as with grey here against gray elsewhere.
        /// </summary>
        internal static Bitmap refresh
        {
            get { return (Bitmap)ResourceManager.GetObject("refresh", resourceCulture); }
        }

        internal static Bitmap refresh1
        {
            get { return (Bitmap)ResourceManager.GetObject("refresh1", resourceCulture); }
        }

        internal static Bitmap refresh_16_grey
        {
            get { return (Bitmap)ResourceManager.GetObject("refresh_16_grey", resourceCulture); }
        }

        internal static Bitmap reload_alt
        {
            get { return (Bitmap)ResourceManager.GetObject("reload_alt", resourceCulture); }
        }

        internal static Bitmap remove_16
        {
            get { return (Bitmap)ResourceManager.GetObject("remove_16", resourceCulture); }
        }

        internal static Bitmap router_16
        {
            get { return (Bitmap)ResourceManager.GetObject("router_16", resourceCulture); }
        }

        internal static Bitmap run
        {
            get { return (Bitmap)ResourceManager.GetObject("run", resourceCulture); }
        }

        /// <summary>
        /// select is a contextual keyword only inside query expressions, so it is a legal property
        /// name.
        /// </summary>
        internal static Bitmap select
        {
            get { return (Bitmap)ResourceManager.GetObject("select", resourceCulture); }
        }

        /// <summary>
        /// settings and settings32 are read from the resources, not from the Settings class of the
        /// same namespace.
        /// </summary>
        internal static Bitmap settings
        {
            get { return (Bitmap)ResourceManager.GetObject("settings", resourceCulture); }
        }

        internal static Bitmap settings32
        {
            get { return (Bitmap)ResourceManager.GetObject("settings32", resourceCulture); }
        }

        internal static Bitmap stop
        {
            get { return (Bitmap)ResourceManager.GetObject("stop", resourceCulture); }
        }

        /// <summary>
        /// table and table_gray, like text_tree and text_tree_gray, are each their own entry.
        /// </summary>
        internal static Bitmap table
        {
            get { return (Bitmap)ResourceManager.GetObject("table", resourceCulture); }
        }

        internal static Bitmap table_gray
        {
            get { return (Bitmap)ResourceManager.GetObject("table_gray", resourceCulture); }
        }

        internal static Bitmap text_tree
        {
            get { return (Bitmap)ResourceManager.GetObject("text_tree", resourceCulture); }
        }

        internal static Bitmap text_tree_gray
        {
            get { return (Bitmap)ResourceManager.GetObject("text_tree_gray", resourceCulture); }
        }

        internal static Bitmap trash_16
        {
            get { return (Bitmap)ResourceManager.GetObject("trash_16", resourceCulture); }
        }

        /// <summary>
        /// Every getter is static and has no setter, so this class offers no way to replace an
        /// image.
        /// </summary>
        internal static Bitmap undo_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("undo_32x32", resourceCulture); }
        }

        internal static Bitmap unpack
        {
            get { return (Bitmap)ResourceManager.GetObject("unpack", resourceCulture); }
        }

        /// <summary>
        /// zoom_16x16 and zoom_32x32 are different keys; nothing here scales one into the other.
        /// </summary>
        internal static Bitmap zoom_16x16
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_16x16", resourceCulture); }
        }

        /// <summary>
        /// A new image needs another property like this one, with a key string kept in step with
        /// the resx.
        /// </summary>
        internal static Bitmap zoom_32x32
        {
            get { return (Bitmap)ResourceManager.GetObject("zoom_32x32", resourceCulture); }
        }
    }
}
