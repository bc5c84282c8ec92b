// Stand-in for the control library: see Telerik.Windows.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Telerik.Windows.Controls;

public static class ChildrenOfTypeExtensions
{
    // Depth first, in the order shown.
    public static IEnumerable<T> ChildrenOfType<T>(this UIElement element) => element.Visuals.SelectMany(child => child.ChildrenOfType<UIElement>().Prepend(child)).OfType<T>();
}

public class HierarchicalDataTemplate : DataTemplate
{
    public Binding ItemsSource { get; set; }

    public DataTemplate ItemTemplate { get; set; }
}

public class RadMenuItem : FrameworkElement
{
    public static readonly RoutedEvent ClickEvent = new RoutedEvent();

    public object Header { get; set; }

    internal void Click()
    {
        ((RadContextMenu)this.Parent).IsOpen = false;
        ClickEvent.Raise(this);
    }
}

public class RadContextMenu : ItemsControl
{
    private static readonly Dictionary<UIElement, RadContextMenu> Menus = new Dictionary<UIElement, RadContextMenu>();
    private UIElement clickedElement;

    public event RoutedEventHandler Opened;

    /// <summary>
    /// Setting this to true neither opens the menu nor raises Opened; only Open does. In Telerik's,
    /// setting it to true opens the menu.
    /// </summary>
    public bool IsOpen { get; set; }

    public static void SetContextMenu(UIElement element, RadContextMenu menu)
    {
        Menus[element] = menu;
        menu.Parent = element;
    }

    public static RadContextMenu GetContextMenu(UIElement element) => Menus.GetValueOrDefault(element);

    public T GetClickedElement<T>() => this.clickedElement.Up().OfType<T>().FirstOrDefault();

    internal void Open(UIElement clicked)
    {
        this.clickedElement = clicked;
        this.IsOpen = true;
        this.Opened?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
    }
}

public class RadTreeViewItemPreparedEventArgs : EventArgs
{
    public RadTreeViewItem PreparedItem { get; set; }
}

public class RadTreeView : ItemsControl
{
    internal List<RadTreeViewItem> Containers { get; private set; }

    public event EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

    public DataTemplate ItemEditTemplate { get; set; }

    public bool IsEditable { get; set; }

    public SelectionMode SelectionMode { get; set; }

    public List<object> SelectedItems { get; } = new List<object>();

    public RadTreeViewItem SelectedContainer => this.ContainerFromItemRecursive(this.SelectedItems.FirstOrDefault());

    internal override IEnumerable<UIElement> Visuals => this.Containers ?? Enumerable.Empty<UIElement>();

    public RadTreeViewItem ContainerFromItemRecursive(object item) => this.ChildrenOfType<RadTreeViewItem>().FirstOrDefault(c => c.Item == item);

    // Once the page has loaded.
    internal void Load() => this.Containers = this.MakeContainers(null, this.ItemsSource, this.ItemTemplate);

    // One container for each item of the source, following its changes at once.
    internal List<RadTreeViewItem> MakeContainers(RadTreeViewItem parentItem, IEnumerable source, DataTemplate template)
    {
        List<RadTreeViewItem> containers = new List<RadTreeViewItem>();
        Action<int, object> make = (index, item) =>
        {
            RadTreeViewItem container = new RadTreeViewItem(this, parentItem, item, template);
            containers.Insert(index, container);
            this.ItemPrepared?.Invoke(this, new RadTreeViewItemPreparedEventArgs { PreparedItem = container });
        };
        foreach (object item in source)
        {
            make(containers.Count, item);
        }

        ((INotifyCollectionChanged)source).CollectionChanged += (sender, e) =>
        {
            foreach (object item in e.OldItems ?? new object[0])
            {
                containers.RemoveAll(c => c.Item == item);
                this.SelectedItems.Remove(item);
            }

            int index = e.NewStartingIndex;
            foreach (object item in e.NewItems ?? new object[0])
            {
                make(index++, item);
            }
        };
        return containers;
    }
}

public class RadTreeViewItem : ItemsControl
{
    private readonly RadTreeView tree;
    private readonly DataTemplate template;
    private bool isExpanded;
    private bool isInEditMode;

    internal RadTreeViewItem(RadTreeView tree, RadTreeViewItem parentItem, object item, DataTemplate template)
    {
        this.tree = tree;
        this.ParentItem = parentItem;
        this.Parent = (UIElement)parentItem ?? tree;
        this.Item = item;
        this.template = template;
        this.ItemsSource = (IEnumerable)(template as HierarchicalDataTemplate)?.ItemsSource?.Evaluate(item);
        this.IsInEditMode = false;
    }

    public object Item { get; }

    public RadTreeViewItem ParentItem { get; }

    public bool IsSelected => this.tree.SelectedItems.Contains(this.Item);

    // The item's template, or the tree's ItemEditTemplate in edit mode.
    internal FrameworkElement Header { get; private set; }

    internal List<RadTreeViewItem> Containers { get; private set; }

    public bool IsExpanded
    {
        get { return this.isExpanded; }
        set
        {
            this.isExpanded = value;
            if (value && this.Containers == null && this.ItemsSource != null)
            {
                // Children with no template of their own use the parent's.
                this.Containers = this.tree.MakeContainers(this, this.ItemsSource, (this.template as HierarchicalDataTemplate)?.ItemTemplate ?? this.template);
            }
        }
    }

    public bool IsInEditMode
    {
        get { return this.isInEditMode; }
        set
        {
            this.isInEditMode = value;
            this.Header = (FrameworkElement)(value && this.tree.IsEditable ? this.tree.ItemEditTemplate : this.template).LoadContent();
            this.Header.Parent = this;
            this.Header.DataContext = this.Item;
        }
    }

    internal override IEnumerable<UIElement> Visuals => this.Containers?.Prepend<UIElement>(this.Header) ?? new[] { this.Header };
}
