using System;
using System.Collections.Generic;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// An operation of the client: a command, or a page action that shows its form.
    /// </summary>
    public interface IAction
    {
        void Execute();
    }

    /// <summary>
    /// An action that knows the configured name it runs under and the parameter it was given.
    /// </summary>
    public interface IActionEx : IAction
    {
        string ActionName { get; set; }

        ActionExecuteParam ExecuteParam { get; set; }
    }

    /// <summary>
    /// An action that shows a form.
    /// </summary>
    public interface IPageAction : IActionEx
    {
        Form Form { get; }

        /// <summary>
        /// The parameters the page is opened with.
        /// </summary>
        IHashObject PageParams { get; }

        /// <summary>
        /// Shows the form as a modal dialog.
        /// </summary>
        void ExecuteModal();
    }

    /// <summary>
    /// Runs configured actions by name.
    /// </summary>
    public interface IActionExecutor
    {
        void ExecuteAction(string actionName, ActionExecuteParam executeParam);
    }

    public class ActionExecuteEventArgs : EventArgs
    {
        public ActionExecuteEventArgs(Form form)
        {
            Form = form;
        }

        public Form Form { get; private set; }
    }

    /// <summary>
    /// The parameter of one execution; Execute is raised with the page action's form before the
    /// form shows, so that the caller can set its values (an ID, ...).
    /// </summary>
    public class ActionExecuteParam
    {
        public event EventHandler<ActionExecuteEventArgs> Execute;

        internal void RaiseExecuteEvent(Form form)
        {
            EventHandler<ActionExecuteEventArgs> handler = Execute;
            if (handler != null) handler(this, new ActionExecuteEventArgs(form));
        }
    }

    /// <summary>
    /// The parameter of a page action: the page parameters its form opens with.
    /// </summary>
    public class PageActionExecuteParam : ActionExecuteParam
    {
        public IHashObject PageParams { get; set; }
    }

    /// <summary>
    /// The executor of configured actions, and the attach actions registered on each action type.
    /// </summary>
    public static class ActionManager
    {
        static readonly Dictionary<Type, List<Type>> attachActionTypes = new Dictionary<Type, List<Type>>();

        public static IActionExecutor ActionExecutor { get; set; }

        /// <summary>
        /// Each attach action type is registered once on its action type.
        /// </summary>
        public static void RegisterAttachAction(Type actionType, Type attachActionType)
        {
            List<Type> types;
            if (!attachActionTypes.TryGetValue(actionType, out types))
            {
                attachActionTypes[actionType] = types = new List<Type>();
            }
            if (!types.Contains(attachActionType)) types.Add(attachActionType);
        }
    }
}
