// Stand-in for Silverlight's System.Windows.Controls.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Controls;

/// <summary>
/// Only Multiple is defined here, unlike Silverlight's SelectionMode, which also has Single and
/// Extended.
/// </summary>
public enum SelectionMode
{
    Multiple,
}

public class UserControl : FrameworkElement
{
    public UIElement Content { get; set; }

    internal override IEnumerable<UIElement> Visuals => new[] { this.Content };
}

public class Grid : FrameworkElement
{
    public string Background { get; set; }

    public List<UIElement> Children { get; } = new List<UIElement>();

    internal override IEnumerable<UIElement> Visuals => this.Children;
}

public class TextBlock : FrameworkElement
{
    public string Text { get; set; }
}

public class TextBox : FrameworkElement
{
    private string text;

    public string Text
    {
        get { return this.text; }
        set { this.text = value; this.Changed("Text"); }
    }
}

public class ItemsControl : FrameworkElement
{
    public List<object> Items { get; } = new List<object>();

    public IEnumerable ItemsSource { get; set; }

    public DataTemplate ItemTemplate { get; set; }
}
