using System;
using System.Collections.Generic;
using BrivoRia.Core.DefinitionHierarchy;
using BrivoRia.Storage.MsSqlStorage;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// The graphical view of a record's hierarchy as HierarchyControl uses it; it names no WPF
    /// type, so the control loads where WPF is missing.
    /// </summary>
    public interface IHierarchyWorkspace
    {
        event EventHandler<HierarchyChangedEventArgs> HierachyChanged;

        event EventHandler<QueryCurrentStringEventArgs> QueryCurrentString;

        event EventHandler<QueryPropertyChangedEventArgs> QueryPropertyChanged;

        event EventHandler MagnifierActivateChanged;

        bool IsMagnifierActivated { get; }

        void ShowHierarchy(IList<IHierarchyNode> hierarchy, Definition currentDefinition);

        void ShowStaticMenus();

        void UncheckMagnifier();

        void UpdateZoom();
    }

    /// <summary>
    /// The magnifier beside the graphical view, as HierarchyControl uses it.
    /// </summary>
    public interface IMagnifierWorkspace
    {
        event EventHandler Click;

        event EventHandler EscapeKeyDown;

        bool IsShown { get; set; }
    }
}
