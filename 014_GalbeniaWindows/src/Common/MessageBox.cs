using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;

namespace Galbenia.Windows.Common
{
    public delegate void MessageBoxShowClosedHandler();

    public delegate void MessageBoxConfirmClosedHandler(bool result);

    public delegate void MessageBoxAskClosedHandler(int result);

    public delegate void MessageBoxPromptClosedHandler<T>(T value);

    /// <summary>The answer to a Confirm: its OK button (Confirm) or not (Cancel).</summary>
    public enum MessageAction
    {
        Confirm,
        Cancel
    }

    public delegate void MessageBoxActionClosedHandler<TAction>(TAction action);

    /// <summary>
    /// Messages to the user in a modal dialog over the application. The call returns at once; the
    /// handler runs when the user has closed the dialog, with the answer.
    /// </summary>
    public static partial class MessageBox
    {
        public static void Show(string text)
        {
            Show(text, null);
        }

        public static void Show(string text, MessageBoxShowClosedHandler onClosed)
        {
            MessageDialog.Open(text, new[] { ClientSettings.OkButtonText }, delegate(int result)
            {
                if (onClosed != null) onClosed();
            });
        }

        /// <summary>
        /// As Show, over the owner form.
        /// </summary>
        public static void Show(string text, Form owner, MessageBoxShowClosedHandler onClosed)
        {
            MessageDialog.Open(text, new[] { ClientSettings.OkButtonText }, true, delegate(int result)
            {
                if (onClosed != null) onClosed();
            }, null, owner);
        }

        public static void Alert(string text)
        {
            Show(text, null);
        }

        /// <summary>
        /// Asks OK or Cancel; the handler gets true for OK.
        /// </summary>
        public static void Confirm(string text, MessageBoxConfirmClosedHandler onClosed)
        {
            MessageDialog.Open(text, new[] { ClientSettings.OkButtonText, ClientSettings.CancelButtonText }, delegate(int result)
            {
                if (onClosed != null) onClosed(result == 0);
            });
        }

        /// <summary>
        /// Asks OK or Cancel; the handler, which declares a MessageAction parameter, gets the answer
        /// as one. (Generic so that a handler whose parameter type is not written keeps the bool form.)
        /// </summary>
        public static void Confirm<TAction>(string text, MessageBoxActionClosedHandler<TAction> onClosed) where TAction : struct, Enum
        {
            Confirm(text, delegate(bool ok)
            {
                object answer = ok ? MessageAction.Confirm : MessageAction.Cancel;
                if (onClosed != null) onClosed((TAction)answer);
            });
        }

        /// <summary>
        /// Asks OK or Cancel; the handler runs only on OK.
        /// </summary>
        public static void ConfirmOk(string text, MessageBoxShowClosedHandler onOk)
        {
            Confirm(text, delegate(bool ok)
            {
                if (ok && onOk != null) onOk();
            });
        }

        /// <summary>
        /// Offers the buttons; the handler gets the index of the one chosen, -1 when the dialog
        /// was closed without one.
        /// </summary>
        public static void Ask(string text, string[] buttons, MessageBoxAskClosedHandler onClosed)
        {
            Ask(text, buttons, true, onClosed);
        }

        /// <summary>
        /// As Ask; with defaultButtonResult, Enter chooses the first button.
        /// </summary>
        public static void Ask(string text, string[] buttons, bool defaultButtonResult, MessageBoxAskClosedHandler onClosed)
        {
            MessageDialog.Open(text, buttons, defaultButtonResult, delegate(int result)
            {
                if (onClosed != null) onClosed(result);
            });
        }

        /// <summary>
        /// Asks for a text; the handler gets it on OK.
        /// </summary>
        public static void Prompt(string text, string value, MessageBoxPromptClosedHandler<string> onOk)
        {
            TextBox input = new TextBox { Text = value ?? string.Empty };
            MessageDialog.Open(text, new[] { ClientSettings.OkButtonText, ClientSettings.CancelButtonText }, true, delegate(int result)
            {
                if (result == 0 && onOk != null) onOk(input.Text);
            }, input);
        }

        /// <summary>
        /// Asks for a text; with isFocus the value shown is selected for overtyping, and chars
        /// other than All let only digits be typed. The handler gets the text on OK.
        /// </summary>
        public static void Prompt(string text, string value, bool isFocus, CharsKind chars, MessageBoxPromptClosedHandler<string> onOk)
        {
            TextBox input = new TextBox { Text = value ?? string.Empty };
            if (isFocus) input.Loaded += delegate { input.SelectAll(); };
            if (chars != CharsKind.All)
            {
                input.PreviewTextInput += delegate(object sender, System.Windows.Input.TextCompositionEventArgs e)
                {
                    foreach (char c in e.Text)
                    {
                        if (!char.IsDigit(c)) e.Handled = true;
                    }
                };
            }
            MessageDialog.Open(text, new[] { "确定", "取消" }, true, delegate(int result)
            {
                if (result == 0 && onOk != null) onOk(input.Text);
            }, input);
        }

        /// <summary>
        /// Asks for a number, rounded to digits decimals; the handler gets it on OK, null when
        /// nothing or no number was entered. With isFocus the value shown is selected for
        /// overtyping.
        /// </summary>
        public static void Prompt(string text, decimal? value, int digits, bool isFocus, MessageBoxPromptClosedHandler<decimal?> onOk)
        {
            TextBox input = new TextBox { Text = value.HasValue ? value.Value.ToString() : string.Empty };
            if (isFocus) input.Loaded += delegate { input.SelectAll(); };
            MessageDialog.Open(text, new[] { ClientSettings.OkButtonText, ClientSettings.CancelButtonText }, true, delegate(int result)
            {
                if (result != 0 || onOk == null) return;
                decimal number;
                onOk(decimal.TryParse(input.Text.Trim(), out number) ? decimal.Round(number, digits, MidpointRounding.AwayFromZero) : (decimal?)null);
            }, input);
        }

        /// <summary>
        /// Asks for a number as the overload above does; chars other than All let only digits (and
        /// the decimal point when digits allow decimals) be typed, and with cancelValue a cancel
        /// gives the handler that value (the callers' -1000000000 for backing out).
        /// </summary>
        public static void Prompt(string text, decimal? value, int digits, bool isFocus, CharsKind chars, decimal? cancelValue, MessageBoxPromptClosedHandler<decimal?> onOk)
        {
            TextBox input = new TextBox { Text = value.HasValue ? value.Value.ToString() : string.Empty };
            if (isFocus) input.Loaded += delegate { input.SelectAll(); };
            if (chars != CharsKind.All)
            {
                input.PreviewTextInput += delegate(object sender, System.Windows.Input.TextCompositionEventArgs e)
                {
                    foreach (char c in e.Text)
                    {
                        if (!char.IsDigit(c) && !(c == '.' && digits > 0)) e.Handled = true;
                    }
                };
            }
            MessageDialog.Open(text, new[] { ClientSettings.OkButtonText, ClientSettings.CancelButtonText }, true, delegate(int result)
            {
                if (onOk == null) return;
                if (result != 0)
                {
                    if (cancelValue.HasValue) onOk(cancelValue);
                    return;
                }
                decimal number;
                onOk(decimal.TryParse(input.Text.Trim(), out number) ? decimal.Round(number, digits, MidpointRounding.AwayFromZero) : (decimal?)null);
            }, input);
        }

        /// <summary>
        /// The dialog: the text, an input when given, and a row of buttons; Escape closes it
        /// without an answer.
        /// </summary>
        internal sealed class MessageDialog : Form
        {
            int result = -1;

            public static void Open(string text, string[] buttons, Action<int> closed)
            {
                Open(text, buttons, true, closed);
            }

            public static void Open(string text, string[] buttons, bool firstIsDefault, Action<int> closed, UIElement input = null, Form owner = null)
            {
                MessageDialog dialog = new MessageDialog();
                if (owner != null) dialog.ParentForm = owner;
                StackPanel row = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
                for (int i = 0; i < buttons.Length; i++)
                {
                    int index = i;
                    System.Windows.Controls.Button button = new System.Windows.Controls.Button { Content = buttons[i], MinWidth = 72, Margin = new Thickness(6, 0, 0, 0), IsDefault = firstIsDefault && i == 0 };
                    button.Click += delegate
                    {
                        dialog.result = index;
                        dialog.Close(true);
                    };
                    row.Children.Add(button);
                }
                StackPanel panel = new StackPanel { Margin = new Thickness(16) };
                panel.Children.Add(new TextBlock { Text = text, TextWrapping = TextWrapping.Wrap, MaxWidth = 480 });
                if (input != null)
                {
                    panel.Children.Add(input);
                    input.Focus();
                }
                panel.Children.Add(row);
                dialog.Content = new Border { Child = panel, Background = System.Windows.Media.Brushes.White, BorderBrush = System.Windows.Media.Brushes.Gray, BorderThickness = new Thickness(1) };
                dialog.KeyDown += delegate(object sender, System.Windows.Input.KeyEventArgs e)
                {
                    if (e.Key == System.Windows.Input.Key.Escape) dialog.Close(true);
                };
                dialog.Closed += delegate { closed(dialog.result); };
                dialog.ShowModal();
            }
        }
    }
}
