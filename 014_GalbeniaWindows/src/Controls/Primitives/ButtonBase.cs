using System;

namespace Galbenia.Windows.Controls.Primitives
{
    /// <summary>
    /// The base of the framework's buttons: shows Text on an inner System.Windows button, raises
    /// Click when that is pressed, and runs its Action when no Click handler takes the press over.
    /// </summary>
    public class ButtonBase : Control
    {
        readonly System.Windows.Controls.Primitives.ButtonBase button;

        public ButtonBase()
            : this(new System.Windows.Controls.Button())
        {
        }

        /// <summary>
        /// A kind of button that shows as another System.Windows button (a check box, ...).
        /// </summary>
        protected ButtonBase(System.Windows.Controls.Primitives.ButtonBase button)
        {
            this.button = button;
            button.Click += delegate { DoClick(); };
            Content = button;
        }

        public string Text
        {
            get { return button.Content as string; }
            set { button.Content = value; }
        }

        /// <summary>
        /// The action the button runs when pressed; a Click handler may run it itself, after a
        /// confirmation or a check.
        /// </summary>
        public IAction Action { get; set; }

        public event EventHandler Click;

        /// <summary>
        /// Presses the button as a click of the user does.
        /// </summary>
        public virtual void DoClick()
        {
            if (!IsEnabled) return;
            EventHandler handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
            else if (Action != null) Action.Execute();
        }
    }
}
