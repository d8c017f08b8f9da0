using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Marks the static method that gives a page's title.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PageFormTitleAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a form class that takes the style of the .gaml forms.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GamlFormStyleAttribute : Attribute
    {
    }
}
