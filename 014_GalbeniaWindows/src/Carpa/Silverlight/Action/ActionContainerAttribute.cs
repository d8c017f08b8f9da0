using System;

namespace Carpa.Silverlight.Action
{
    /// <summary>
    /// Marks a form with the action class that holds its handlers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionContainerAttribute : Attribute
    {
        public ActionContainerAttribute(Type actionType)
        {
            ActionType = actionType;
        }

        public Type ActionType { get; private set; }
    }
}
