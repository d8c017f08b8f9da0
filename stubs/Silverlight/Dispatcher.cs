// Stands in for the Silverlight runtime: Silverlight's Dispatcher.BeginInvoke takes an Action,
// where WPF's takes any delegate.
using System.Windows.Threading;

namespace System.Windows
{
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
}
