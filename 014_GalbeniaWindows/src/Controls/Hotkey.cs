using System;
using System.Windows;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A key of a form: once the control is on a form, pressing its Shortcut there raises Execute.
    /// </summary>
    public class Hotkey : FrameworkElement
    {
        Form form;

        public Hotkey()
        {
            Visibility = Visibility.Collapsed;
            Loaded += delegate { Attach(ShortcutKeys.FindForm(this)); };
            Unloaded += delegate { Attach(null); };
        }

        public Shortcut Shortcut { get; set; }

        public event EventHandler Execute;

        void Attach(Form newForm)
        {
            if (form != null) form.PreviewKeyDown -= FormKeyDown;
            form = newForm;
            if (form != null) form.PreviewKeyDown += FormKeyDown;
        }

        void FormKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Handled || !IsEnabled || !ShortcutKeys.Matches(Shortcut, e.Key == Key.System ? e.SystemKey : e.Key, Keyboard.Modifiers)) return;
            e.Handled = true;
            if (Execute != null) Execute(this, EventArgs.Empty);
        }
    }
}
