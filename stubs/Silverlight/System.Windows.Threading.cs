// Stand-in for Silverlight's System.Windows.Threading.
using System.Collections.Generic;

namespace System.Windows.Threading;

public class Dispatcher
{
    private readonly Queue<Action> queue = new Queue<Action>();

    /// <summary>
    /// Returns nothing here, where Silverlight returns a DispatcherOperation.
    /// </summary>
    public void BeginInvoke(Action action) => this.queue.Enqueue(action);

    // An exception that no handler marks Handled ends the program.
    internal void Run()
    {
        while (this.queue.Count > 0)
        {
            try
            {
                this.queue.Dequeue()();
            }
            catch (Exception e)
            {
                var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = e };
                Application.Current.OnUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }
    }
}
