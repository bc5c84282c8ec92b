// Stand-in for Silverlight's runtime, which no registry serves: the members that src/, its XAML and Plugin
// use, on one thread as in the browser; with the other System.Windows*.cs files.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace System.Windows;

public delegate void StartupEventHandler(object sender, StartupEventArgs e);

public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

public class StartupEventArgs : EventArgs
{
}

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public Exception ExceptionObject { get; set; }

    public bool Handled { get; set; }
}

public class RoutedEventArgs : EventArgs
{
    public object OriginalSource { get; set; }
}

public class Application
{
    public Application()
    {
        Current = this;
    }

    public static Application Current { get; private set; }

    public event StartupEventHandler Startup;

    public event EventHandler Exit;

    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    public UIElement RootVisual { get; set; }

    public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

    // The XAML file of "/Assembly;component/File.xaml", in the component's assembly.
    public static void LoadComponent(object component, Uri resourceLocator) => new XamlReader(component).Load(resourceLocator.OriginalString.Split(";component/")[1]);

    internal void OnStartup() => this.Startup?.Invoke(this, new StartupEventArgs());

    internal void OnExit() => this.Exit?.Invoke(this, EventArgs.Empty);

    internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => this.UnhandledException?.Invoke(this, e);
}

public class Deployment
{
    public static Deployment Current { get; } = new Deployment();

    public Dispatcher Dispatcher { get; } = new Dispatcher();
}

public class DependencyObject
{
    public Dispatcher Dispatcher => Deployment.Current.Dispatcher;
}

public class UIElement : DependencyObject
{
    // The element above, which hears the routed events raised on this one.
    internal UIElement Parent { get; set; }

    // The elements shown inside, in order.
    internal virtual IEnumerable<UIElement> Visuals => Enumerable.Empty<UIElement>();

    // This element and those above it, nearest first.
    internal IEnumerable<UIElement> Up()
    {
        for (UIElement element = this; element != null; element = element.Parent)
        {
            yield return element;
        }
    }
}

public class FrameworkElement : UIElement
{
    internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
    private object dataContext;

    // Told each property set that a binding may follow.
    internal Action<string> Changed = delegate { };

    public string Name { get; set; }

    public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();

    public object DataContext
    {
        get { return this.dataContext; }
        set { this.dataContext = value; this.Changed("DataContext"); }
    }

    public object FindName(string name) => this.Names.GetValueOrDefault(name);
}

public class DataTemplate : DependencyObject
{
    // Makes the content anew each time.
    internal Func<object> Create { get; set; }

    public DependencyObject LoadContent() => (DependencyObject)this.Create();
}
