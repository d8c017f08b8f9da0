using System;

namespace Carpa.Silverlight.Framework
{
    /// <summary>
    /// Marks a form with the action that its controls' events are bound to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionControlBinderAttribute : Attribute
    {
        public ActionControlBinderAttribute(Type actionType)
        {
            ActionType = actionType;
        }

        public Type ActionType { get; private set; }
    }

    /// <summary>
    /// Marks a form with its title, its view and the form class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FormActionAttribute : Attribute
    {
        public FormActionAttribute(string title, string view, Type formType)
        {
            Title = title;
            View = view;
            FormType = formType;
        }

        public string Title { get; private set; }

        public string View { get; private set; }

        public Type FormType { get; private set; }
    }
}
