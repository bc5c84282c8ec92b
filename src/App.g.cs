// Written by hand, as nothing here generates it: what Silverlight's XAML build makes of App.xaml.
namespace TreeViewContextMenuBinding
{
    using System;
    using System.Windows;

    public partial class App : Application
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/TreeViewContextMenuBinding;component/App.xaml", UriKind.Relative));
        }
    }
}
