using System;
using System.Collections.Generic;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// Takes the graphical view's place where WPF is missing: it shows nothing (the tree page view
    /// shows the hierarchy) and has no magnifier, so it raises no events.
    /// </summary>
    public class HierarchyWorkspaceStandIn : IHierarchyWorkspace
    {
        public event EventHandler<HierarchyChangedEventArgs> HierachyChanged { add { } remove { } }

        public event EventHandler<QueryCurrentStringEventArgs> QueryCurrentString { add { } remove { } }

        public event EventHandler<QueryPropertyChangedEventArgs> QueryPropertyChanged { add { } remove { } }

        public event EventHandler MagnifierActivateChanged { add { } remove { } }

        public bool IsMagnifierActivated
        {
            get { return false; }
        }

        public void ShowHierarchy(IList<IHierarchyNode> hierarchy, Definition currentDefinition)
        {
        }

        public void ShowStaticMenus()
        {
        }

        public void UncheckMagnifier()
        {
        }

        public void UpdateZoom()
        {
        }
    }
}
