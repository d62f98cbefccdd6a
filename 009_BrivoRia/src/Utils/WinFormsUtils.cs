/*
 * Reports whether a component is hosted by a designer. It checks the component's site first and
 * otherwise searches up the control parent chain.
 */
using System.ComponentModel;

namespace BrivoRia.Utils
{
    public static class WinFormsUtils
    {
        public static bool IsComponentInDesignMode(IComponent component)
        {
            var isInDesignMode = false;
            if (component != null)
            {
                var site =
                    component.Site;

                if (site != null)
                {
                    isInDesignMode = site.DesignMode;
                }
                else if (component is System.Windows.Forms.Control)
                {
                    // Try to walk up the parents, looking for a site.
                    isInDesignMode =
                        IsComponentInDesignMode(((System.Windows.Forms.Control)(object)component).Parent);
                }
            }
            // A null component, or a control chain that reaches the top without finding a site,
            // yields false.
            return isInDesignMode;
        }
    }
}
