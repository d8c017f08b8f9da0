using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls.Primitives
{
    /// <summary>
    /// The base of the framework's buttons: shows Text (after its Icon) on an inner
    /// System.Windows button, raises Click when that is pressed, and runs its Action when no
    /// Click handler takes the press over.
    /// </summary>
    public class ButtonBase : Control
    {
        readonly System.Windows.Controls.Primitives.ButtonBase button;
        string text;
        string icon;
        string backColor;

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
            FormKeyHook.Attach(this, delegate(Key key, ModifierKeys modifiers)
            {
                if (!IsVisible || !ShortcutKeys.Matches(Shortcut, key, modifiers)) return false;
                DoClick();
                return true;
            });
        }

        /// <summary>
        /// The System.Windows button that shows this one.
        /// </summary>
        protected System.Windows.Controls.Primitives.ButtonBase InnerButton
        {
            get { return button; }
        }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                ShowContent();
            }
        }

        /// <summary>
        /// The address of the image shown before the text, relative to the server's root.
        /// </summary>
        public string Icon
        {
            get { return icon; }
            set
            {
                icon = value;
                ShowContent();
            }
        }

        /// <summary>
        /// The tip shown while the pointer rests on the button.
        /// </summary>
        public string Hint
        {
            get { return ToolTip as string; }
            set { ToolTip = string.IsNullOrEmpty(value) ? null : value; }
        }

        /// <summary>
        /// The colour of the button's face, by name or "#RRGGBB"; empty gives the default back.
        /// </summary>
        public string BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                if (string.IsNullOrEmpty(value)) button.ClearValue(BackgroundProperty);
                else button.Background = ColorUtils.CreateSolidColorBrush(value);
            }
        }

        /// <summary>
        /// The action the button runs when pressed; a Click handler may run it itself, after a
        /// confirmation or a check.
        /// </summary>
        public IAction Action { get; set; }

        /// <summary>
        /// The key that presses the button while it is shown on its form.
        /// </summary>
        public Shortcut Shortcut { get; set; }

        public event EventHandler Click;

        /// <summary>
        /// Presses the button as a click of the user does: the Click handlers run, or without
        /// them the Action, or without that the button's own default.
        /// </summary>
        public void DoClick()
        {
            if (!IsEnabled) return;
            EventHandler handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
            else if (Action != null) ExecuteAction();
            else OnDefaultClick();
            OnClicked();
        }

        /// <summary>
        /// Runs the Action of a press that no Click handler took.
        /// </summary>
        protected virtual void ExecuteAction()
        {
            Action.Execute();
        }

        /// <summary>
        /// What a press does when neither a Click handler nor an Action takes it.
        /// </summary>
        protected virtual void OnDefaultClick()
        {
        }

        /// <summary>
        /// Runs after every press, once its handlers have run.
        /// </summary>
        protected virtual void OnClicked()
        {
        }

        void ShowContent()
        {
            if (string.IsNullOrEmpty(icon))
            {
                button.Content = text;
                return;
            }
            StackPanel panel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };
            panel.Children.Add(new System.Windows.Controls.Image { Source = LoadImage(icon), Stretch = Stretch.None, Margin = new Thickness(0, 0, 2, 0) });
            if (!string.IsNullOrEmpty(text)) panel.Children.Add(new TextBlock { Text = text, VerticalAlignment = VerticalAlignment.Center });
            button.Content = panel;
        }

        /// <summary>
        /// The image at url, relative to the server's root unless absolute.
        /// </summary>
        internal static ImageSource LoadImage(string url)
        {
            return new BitmapImage(new Uri(BrowserUtils.ConvertUrl(url), UriKind.Absolute));
        }
    }
}
