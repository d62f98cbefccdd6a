/*
 * Runs a WPF animation on a property and, when the animation completes, keeps the final value as a
 * plain local value instead of leaving the animation holding it.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace BrivoRia.Utils
{
    public static class WpfHelper
    {
        public static void Animate(this IAnimatable element, DependencyProperty property, AnimationTimeline animation)
        {
            DependencyObject dependencyObject = element as DependencyObject;
            if (dependencyObject == null)
                throw new ArgumentException("element must be of type DependencyObject");

            // The variable is declared before it is assigned so the lambda can unsubscribe itself.
            EventHandler handler = null;
            handler = (sender, e) =>
                          {
                              var value = dependencyObject.GetValue(property);
                              // The value must be read before the animation is removed, because
                              // removal makes the property revert to its base value.
                              element.BeginAnimation(property, null);
                              dependencyObject.SetValue(property, value);
                              animation.Completed -= handler;
                          };

            animation.Completed += handler;
            element.BeginAnimation(property, animation);
        }
    }
}
