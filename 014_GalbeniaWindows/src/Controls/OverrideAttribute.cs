using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks a page action's method as one that replaces the framework's handler of the same name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class OverrideAttribute : Attribute
    {
    }
}
