using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks a page action's method as an event handler that a view's event may name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class EventAttribute : Attribute
    {
    }
}
