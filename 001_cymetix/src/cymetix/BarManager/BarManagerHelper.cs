/*
 * Sets fixed option flags on a DevExpress bar so that it fills a whole row and wraps onto several
 * lines, while users may rename it but not close, delete or customise it.
 */
using DevExpress.XtraBars;
using System.Windows;

namespace cymetix.BarManager {
    public class BarManagerHelper {

       /// <summary>
       /// Changes the passed bar in place, and a null bar throws.
       /// </summary>
       public static void AlterCommonProperties(DevExpress.XtraBars.Bar bar)
        {
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.AllowRename = true;
            bar.OptionsBar.DisableClose = true;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.MultiLine = true;
            bar.OptionsBar.UseWholeRow = true;
            bar.OptionsBar.AllowDelete = false;
        }
    }
}
