using System;
using System.Windows;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A key of a form: once the control is on a form, pressing its Shortcut there raises Execute.
    /// </summary>
    public class Hotkey : Control
    {
        Form attachedTo;

        public Hotkey()
        {
            Visibility = Visibility.Collapsed;
            Loaded += delegate { Attach(Form); };
            Unloaded += delegate { Attach(null); };
        }

        public Shortcut Shortcut { get; set; }

        public event EventHandler Execute;

        void Attach(Form newForm)
        {
            if (attachedTo != null) attachedTo.PreviewKeyDown -= FormKeyDown;
            attachedTo = newForm;
            if (attachedTo != null) attachedTo.PreviewKeyDown += FormKeyDown;
        }

        void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || !IsEnabled || !ShortcutKeys.Matches(Shortcut, e.Key == Key.System ? e.SystemKey : e.Key, Keyboard.Modifiers)) return;
            e.Handled = true;
            if (Execute != null) Execute(this, EventArgs.Empty);
        }
    }
}
