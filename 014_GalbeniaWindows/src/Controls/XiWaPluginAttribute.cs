using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks a page action as one that self-defined (XiWa) data pages extend.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class XiWaPluginAttribute : Attribute
    {
    }
}
