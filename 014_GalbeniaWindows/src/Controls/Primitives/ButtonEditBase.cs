using System;
using System.Windows.Controls;

namespace Galbenia.Windows.Controls.Primitives
{
    /// <summary>
    /// The base of the text editors with a button at their right (ButtonEdit, SelectorEdit,
    /// DateEdit, ...); clicking the button raises ButtonClick.
    /// </summary>
    public class ButtonEditBase : TextEditBase
    {
        readonly EditButton button;

        public ButtonEditBase()
        {
            button = new EditButton { Content = "…", Focusable = false };
            button.Click += delegate
            {
                if (IsEnabled && !IsReadOnly) DoButtonClick(false);
            };
            DockPanel panel = new DockPanel { LastChildFill = true };
            DockPanel.SetDock(button, Dock.Right);
            Content = null;
            panel.Children.Add(button);
            panel.Children.Add(TextBox);
            Content = panel;
        }

        public bool ShowButton
        {
            get { return button.Visibility == System.Windows.Visibility.Visible; }
            set { button.Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; }
        }

        /// <summary>
        /// Raised when the button is clicked.
        /// </summary>
        public event EventHandler ButtonClick;

        /// <summary>
        /// The button was clicked (or, for a selector, Enter asked for a value): byEnter tells which.
        /// </summary>
        public void DoButtonClick(bool byEnter)
        {
            IsEnterPressed = byEnter;
            OnButtonClick();
        }

        protected virtual void OnButtonClick()
        {
            EventHandler handler = ButtonClick;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The button of a ButtonEditBase.
    /// </summary>
    public class EditButton : System.Windows.Controls.Button
    {
    }
}
