// Stands in for the Silverlight runtime: Silverlight's Dispatcher.BeginInvoke takes an Action,
// where WPF's takes any delegate. In the global namespace, as Silverlight's member needs no
// using: a page that calls it with an anonymous method imports no System.Windows.
using System;
using System.Windows.Threading;

public static class SilverlightDispatcher
{
    extension(Dispatcher dispatcher)
    {
        public DispatcherOperation BeginInvoke(Action action)
        {
            return dispatcher.BeginInvoke((Delegate)action);
        }
    }
}
