using System;

namespace Galbenia.Windows.Gaml.Attributes
{
    /// <summary>
    /// The level of the form that a page action opens.
    /// </summary>
    public enum FormLevel
    {
        無,
    }

    /// <summary>
    /// Marks a page action with the name it is configured under: its module and name, title,
    /// description and icon, its order, the level of its form, and whether it shows and is enabled.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PageActionNameAttribute : Attribute
    {
        public PageActionNameAttribute(string module, string name, string title, string description, string icon, int order, FormLevel formLevel, bool visible, bool enabled)
        {
            Module = module;
            Name = name;
            Title = title;
            Description = description;
            Icon = icon;
            Order = order;
            FormLevel = formLevel;
            Visible = visible;
            Enabled = enabled;
        }

        public string Module { get; private set; }

        public string Name { get; private set; }

        public string Title { get; private set; }

        public string Description { get; private set; }

        public string Icon { get; private set; }

        public int Order { get; private set; }

        public FormLevel FormLevel { get; private set; }

        public bool Visible { get; private set; }

        public bool Enabled { get; private set; }
    }
}
