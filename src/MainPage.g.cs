// Written by hand, as nothing here generates it: what Silverlight's XAML build makes of MainPage.xaml.
namespace TreeViewContextMenuBinding
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Telerik.Windows.Controls;

    public partial class MainPage : UserControl
    {
        internal Grid LayoutRoot;
        internal RadTreeView treeViewDepartments;
        internal RadContextMenu contextMenu;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeViewContextMenuBinding;component/MainPage.xaml", UriKind.Relative));
            this.LayoutRoot = (Grid)this.FindName("LayoutRoot");
            this.treeViewDepartments = (RadTreeView)this.FindName("treeViewDepartments");
            this.contextMenu = (RadContextMenu)this.FindName("contextMenu");
        }
    }
}
