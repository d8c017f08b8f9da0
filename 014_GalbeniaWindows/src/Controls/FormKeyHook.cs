using System;
using System.Windows;
using System.Windows.Input;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Hands the keys pressed on the form of a control to it while it is on that form: onKey
    /// tells whether it took the key.
    /// </summary>
    internal static class FormKeyHook
    {
        public static void Attach(Control control, Func<Key, ModifierKeys, bool> onKey)
        {
            Form form = null;
            KeyEventHandler handler = delegate(object sender, KeyEventArgs e)
            {
                if (!e.Handled && control.IsEnabled && onKey(e.Key == Key.System ? e.SystemKey : e.Key, Keyboard.Modifiers)) e.Handled = true;
            };
            control.Loaded += delegate
            {
                if (form != null) form.PreviewKeyDown -= handler;
                form = control.Form;
                if (form != null) form.PreviewKeyDown += handler;
            };
            control.Unloaded += delegate
            {
                if (form != null) form.PreviewKeyDown -= handler;
                form = null;
            };
        }
    }
}
