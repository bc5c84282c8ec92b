// Stand-in for Silverlight's System.Windows.Browser.
namespace System.Windows.Browser;

public static class HtmlPage
{
    public static HtmlWindow Window { get; } = new HtmlWindow();
}

// The page that holds the plug-in; its error console is standard error.
public class HtmlWindow
{
    public void Eval(string code) => Console.Error.WriteLine(code);
}
