using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using BrivoRia.Core.Contracts;
using BrivoRia.Core.DefinitionHierarchy;

namespace BrivoRia.WPFControls.HierarchyControls
{
    /// <summary>
    /// One node of the hierarchy shown on the workspace: its name in a framed box, the kind of
    /// node as tool tip.
    /// </summary>
    public class HierarchyWorkspaceItemBase : UserControl, IItemWithMenu
    {
        public HierarchyWorkspaceItemBase(IHierarchyNode node)
        {
            Node = node;
            ToolTip = node.TypeName;
            Content = new Border
            {
                BorderBrush = node.IsExcluded ? Brushes.Gray : Brushes.SteelBlue,
                BorderThickness = new Thickness(1),
                Background = node.IsSuggested ? Brushes.LightYellow : Brushes.White,
                CornerRadius = new CornerRadius(3),
                Padding = new Thickness(4, 2, 4, 2),
                Child = new TextBlock { Text = node.Name, Foreground = node.IsExcluded ? Brushes.Gray : Brushes.Black }
            };
        }

        public IHierarchyNode Node { get; private set; }
    }
}
