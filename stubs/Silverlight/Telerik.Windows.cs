// Stand-in for the tree-view and context-menu control library, which can't be had here: written from
// MainPage's calls, XAML and comments, these members only; with Telerik.Windows.Controls.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Telerik.Windows;

public class RoutedEvent
{
    internal readonly List<(UIElement Element, Delegate Handler)> Handlers = new List<(UIElement, Delegate)>();

    // A handler hears the event raised on its element or any element below it.
    internal void Raise(UIElement source)
    {
        RoutedEventArgs args = new RoutedEventArgs { OriginalSource = source };
        foreach (UIElement element in source.Up())
        {
            foreach (var handler in this.Handlers.Where(h => h.Element == element).ToList())
            {
                ((RoutedEventHandler)handler.Handler)(element, args);
            }
        }
    }
}

public static class RoutedEventExtensions
{
    public static void AddHandler(this UIElement element, RoutedEvent routedEvent, Delegate handler)
    {
        routedEvent.Handlers.Add((element, handler));
    }
}
