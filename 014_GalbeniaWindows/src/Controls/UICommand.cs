using System;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A command with the caption of the button that runs it: execute runs it, canExecute tells
    /// whether it may run now; both take the command's parameter.
    /// </summary>
    public class UICommand : ICommand
    {
        readonly Action<object> execute;
        readonly Func<object, bool> canExecute;

        public UICommand(string label, Action<object> execute, Func<object, bool> canExecute)
        {
            Label = label;
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public string Label { get; private set; }

        /// <summary>
        /// The command does not say when canExecute's answer changes: nothing is raised.
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (execute != null && CanExecute(parameter)) execute(parameter);
        }
    }
}
