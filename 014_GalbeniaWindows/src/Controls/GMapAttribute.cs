using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks a page action, or a method of one, as one the page's gaml maps by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class GMapAttribute : Attribute
    {
    }
}
