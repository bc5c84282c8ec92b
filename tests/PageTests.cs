/*
 * Drives App through Plugin the way a user would: each line is one Input run on the dispatcher,
 * and the page that Plugin.Draw then prints is compared with what the user should see. Draw
 * indents two spaces per nesting level, puts "[x] " before a selected entry and "edit: " before
 * one in edit mode, and adds a menu line while the context menu is open. xUnit builds a new
 * PageTests for each test, so each test gets its own App and Plugin, and the Plugin constructor
 * runs startup and loads the tree.
 */
using System;
using System.IO;
using System.Windows;
using Xunit;

namespace TreeViewContextMenuBinding.Tests;

// Each job as a user runs it, through the plug-in that starts App.
public class PageTests
{
    /// <summary>
    /// Organizations 2 to 4 as drawn when none of them is expanded or selected.
    /// </summary>
    private const string Rest = "Organization 2\nOrganization 3\nOrganization 4\n";
    /// <summary>
    /// The line Draw adds while the context menu is open: its items' headers, in order.
    /// </summary>
    private const string Menu = "menu: Add New Item | Remove Item | Edit Item\n";
    private readonly App app = new App();
    private readonly Plugin plugin;

    public PageTests()
    {
        this.plugin = new Plugin(this.app);
    }

    [Fact]
    public void StartShowsOrganizationsThatExpand()
    {
        Assert.Equal("Organization 0\nOrganization 1\n" + Rest, this.Run());
        // The text from "3\n" to "Org" checks that the five departments sit, indented, right
        // between Organization 3 and Organization 4.
        Assert.Contains("3\n  Department 3.0\n  Department 3.1\n  Department 3.2\n  Department 3.3\n  Department 3.4\nOrg", this.Run("expand Organization 3"));
    }

    [Fact]
    public void UnhandledExceptionIsReportedAndInputGoesOn()
    {
        StringWriter console = new StringWriter();
        Console.SetError(console);
        // This is queued ahead of the expand, so the same Dispatcher.Run first meets this
        // exception. The expand still showing means App marked it Handled. The error written to
        // standard error by HtmlWindow.Eval turns the message's double quotes into single ones.
        Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"b\""));
        Assert.Contains("  Department 1.4", this.Run("expand Organization 1"));
        Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b'", console.ToString());
    }

    [Fact]
    public void RightClickSelectsAnUnselectedEntryOnly()
    {
        // Organization 2 is selected by its click, yet after the right-click only Organization 1
        // is selected; in the next line Organization 1 is already selected, so it stays, along
        // with Organization 0.
        Assert.Equal("Organization 0\n[x] Organization 1\n" + Rest + Menu, this.Run("click Organization 2", "right-click Organization 1"));
        Assert.Equal("[x] Organization 0\n[x] Organization 1\n" + Rest + Menu, this.Run("click Organization 0", "right-click Organization 1"));
        // A right-click with no name lands on the tree itself: the selection is kept and no menu
        // line is expected.
        Assert.Equal("[x] Organization 0\n[x] Organization 1\n" + Rest, this.Run("right-click"));
    }

    [Fact]
    public void AddNewItemAddsAnEntryInEditModeThatTypingNames()
    {
        Assert.Contains("  Department 2.4\n  edit: New Department\nOrg", this.Run("right-click Organization 2", "click Add New Item"));
        Assert.Contains("  [x] Sales\n    Unit\n", this.Run("type Sales", "right-click Sales", "click Add New Item", "type Unit"));
        // The sixth department, after 2.0 to 2.4, is Sales, and what was typed reaches the data.
        Assert.Equal("Unit", this.Organization(2).Departments[5].SubDepartments[0].Name);
    }

    [Fact]
    public void RemoveItemRemovesEverySelectedEntry()
    {
        Assert.Equal("Organization 1\n  Department 1.0\n  Department 1.1\n  Department 1.3\n  Department 1.4\n" + Rest, this.Run("expand Organization 1", "click Organization 0", "click Department 1.2", "right-click Organization 0", "click Remove Item"));
        // Index 0 is now the former Organization 1, so its five departments less 1.2 leave 4.
        Assert.Equal(4, this.Organization(0).Departments.Count);
    }

    [Fact]
    public void EditItemRenamesTheSelectedEntry()
    {
        Assert.Contains("[x] edit: Organization 4\n", this.Run("right-click Organization 4", "click Edit Item"));
        Assert.Contains("[x] Acme\n", this.Run("type Acme"));
        Assert.Equal("Acme", this.Organization(4).Name);
    }

    /// <summary>
    /// Reaches the data behind the page through MainPage's "DataSource" resource.
    /// </summary>
    private Organization Organization(int index) => ((TreeViewDataSource)((MainPage)this.app.RootVisual).Resources["DataSource"]).OrganizationsDataSource[index];

    /// <summary>
    /// Sends each line as one Input, then returns the page as drawn; with no lines it only draws.
    /// </summary>
    private string Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            this.plugin.Input(line);
        }

        return this.plugin.Draw();
    }
}
