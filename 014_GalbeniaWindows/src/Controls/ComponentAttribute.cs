using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks a page action as a component that other pages reach by its type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentAttribute : Attribute
    {
    }
}
