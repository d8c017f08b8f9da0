using System;

namespace Galbenia.Windows.Gaml
{
    /// <summary>
    /// Marks an action with the form class whose view it handles.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GamlBindAttribute : Attribute
    {
        public GamlBindAttribute(Type formType)
        {
            FormType = formType;
        }

        public Type FormType { get; private set; }
    }

    /// <summary>
    /// Marks a page class with the module it belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PageModuleAttribute : Attribute
    {
        public PageModuleAttribute(string name)
            : this(name, false)
        {
        }

        public PageModuleAttribute(string name, bool isGroup)
        {
            Name = name;
            IsGroup = isGroup;
        }

        public string Name { get; private set; }

        public bool IsGroup { get; private set; }
    }

    /// <summary>
    /// Marks a form class built from a .gaml view: Path names the view (else it follows from the
    /// class's name), Type, Label and Url say how menus show it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GamlFormAttribute : Attribute
    {
        public string Path { get; set; }

        public string Type { get; set; }

        public string Label { get; set; }

        public string Url { get; set; }
    }

    /// <summary>
    /// Marks a member as the view's element of that name (the member's own name when none is
    /// given), or a class as a view with its action; Type says what the element is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class GamlElementAttribute : Attribute
    {
        public GamlElementAttribute()
        {
        }

        public GamlElementAttribute(string name)
        {
            Name = name;
        }

        public GamlElementAttribute(string name, string actionName)
        {
            Name = name;
            ActionName = actionName;
        }

        public string Name { get; private set; }

        public string ActionName { get; private set; }

        public string Type { get; set; }
    }

    /// <summary>
    /// Marks a class as what the view's node ("T prefix:Tag") stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GamlXmlNodeAttribute : Attribute
    {
        public GamlXmlNodeAttribute(string node)
        {
            Node = node;
        }

        public string Node { get; private set; }
    }

    /// <summary>
    /// Marks a class whose type views may name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GamlTypeAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks an action method with the request (button, menu) it answers, and whether that
    /// request is enabled and visible.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PageActionMethodAttribute : Attribute
    {
        public string Request { get; set; }

        public bool Enable { get; set; }

        public bool Visible { get; set; }
    }
}
