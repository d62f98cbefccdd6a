/*
 * Makes a Canvas report a desired size that covers all its children, so a scrolling container
 * around it knows how far to scroll. A plain Canvas reports no size of its own.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrivoRia.WPFControls.RegEx;

namespace BrivoRia.WPFControls
{
    public class ScrollableCanvas : Canvas
    {
        static ScrollableCanvas()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollableCanvas), new FrameworkPropertyMetadata(typeof(ScrollableCanvas)));
        }

        protected override Size MeasureOverride(Size constraint)
        {
            double height = 0;
            double width = 0;

            foreach (object child in Children)
            {
                // -1 means no item Location, so the attached Canvas.Top and Canvas.Left values are
                // used.
                double x = -1;
                double y = -1;

                if (child is WorkspaceRegExItem)
                {
                    x = ((WorkspaceRegExItem)child).Location.X;
                    y = ((WorkspaceRegExItem)child).Location.Y;
                }

                if (child is FrameworkElement)
                {
                    FrameworkElement element = ((FrameworkElement)child);
                    // Each child is measured with the canvas's own constraint before its
                    // DesiredSize is read.
                    element.Measure(constraint);
                    // Location is used only when above 0; otherwise Canvas.Top or Left, which is
                    // treated as 0 if unset, as Canvas itself does.
                    double top = y > 0 ? y : GetTop(element);
                    double left = x > 0 ? x : GetLeft(element);
                    // For example, a child with Canvas.Left 30 and desired width 100 makes width
                    // at least 130.
                    height = Math.Max(height, (double.IsNaN(top) ? 0 : top) + element.DesiredSize.Height);
                    width = Math.Max(width, (double.IsNaN(left) ? 0 : left) + element.DesiredSize.Width);
                }

            }

            if (double.IsNaN(height) || double.IsInfinity(height)) height = 0;
            if (double.IsNaN(width) || double.IsInfinity(width)) width = 0;

            // Adds a 10-unit margin on each axis, so that example returns a width of 140.
            return new Size(width + 10, height + 10);
        }
    }
}
