// Stand-in for the browser plug-in: starts the application, draws its page as text and takes the user's
// mouse and keyboard as lines, one action each, through the dispatcher.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace System.Windows;

public class Plugin
{
    private RadTreeView tree;
    private RadContextMenu menu;

    public Plugin(Application application)
    {
        this.Run(() =>
        {
            application.OnStartup();
            this.tree = application.RootVisual.ChildrenOfType<RadTreeView>().First();
            this.tree.Load();
        });
    }

    // The entries whose parents are all expanded.
    private IEnumerable<RadTreeViewItem> Shown => this.tree.ChildrenOfType<RadTreeViewItem>().Where(e => Parents(e).All(p => p.IsExpanded));

    public string Draw()
    {
        StringBuilder page = new StringBuilder();
        foreach (RadTreeViewItem entry in this.Shown)
        {
            page.AppendLine(new string(' ', 2 * Parents(entry).Count()) + (entry.IsSelected ? "[x] " : "") + (entry.IsInEditMode ? "edit: " : "") + Text(entry));
        }

        if (this.menu?.IsOpen == true)
        {
            page.AppendLine("menu: " + string.Join(" | ", this.menu.Items.Cast<RadMenuItem>().Select(item => item.Header)));
        }

        return page.ToString();
    }

    // right-click [NAME], click NAME, expand NAME or type TEXT; NAME is an entry's shown text.
    public void Input(string line)
    {
        string[] words = line.Split(' ', 2);
        string name = words.Length > 1 ? words[1] : null;
        this.Run(() =>
        {
            RadTreeViewItem entry = this.Shown.FirstOrDefault(e => Text(e) == name);
            switch (words[0])
            {
                case "right-click":
                    UIElement clicked = (UIElement)entry?.Header ?? this.tree;
                    this.menu = clicked.Up().Select(RadContextMenu.GetContextMenu).First(m => m != null);
                    this.menu.Open(clicked);
                    break;
                case "click":
                    RadMenuItem item = this.menu?.IsOpen == true ? this.menu.Items.Cast<RadMenuItem>().FirstOrDefault(i => i.Header.Equals(name)) : null;
                    if (item != null)
                    {
                        item.Click();
                    }
                    else if (entry != null && !this.tree.SelectedItems.Remove(entry.Item))
                    {
                        this.tree.SelectedItems.Add(entry.Item);
                    }

                    break;
                case "expand":
                    entry?.IsExpanded = !entry.IsExpanded;
                    break;
                case "type":
                    // Into the edit box, then Enter, which ends edit mode.
                    RadTreeViewItem edited = this.Shown.FirstOrDefault(e => e.IsInEditMode);
                    (edited?.Header as TextBox)?.Text = name;
                    edited?.IsInEditMode = false;
                    break;
            }
        });
    }

    public void Exit() => Application.Current.OnExit();

    private static IEnumerable<RadTreeViewItem> Parents(RadTreeViewItem entry) => entry.Up().Skip(1).OfType<RadTreeViewItem>();

    private static string Text(RadTreeViewItem entry) => entry.Header is TextBox box ? box.Text : ((TextBlock)entry.Header).Text;

    private void Run(Action action)
    {
        Deployment.Current.Dispatcher.BeginInvoke(action);
        Deployment.Current.Dispatcher.Run();
    }
}
