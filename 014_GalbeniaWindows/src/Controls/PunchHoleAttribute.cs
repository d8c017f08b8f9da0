using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks a page action whose page lets the layout beneath it take mouse input.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PunchHoleAttribute : Attribute
    {
    }
}
