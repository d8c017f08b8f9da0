using Galbenia.Windows.Common;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Asks the user to confirm; the handler runs only on OK.
    /// </summary>
    public static class MessageBoxConfirm
    {
        public delegate void MessageBoxConfirmOkHandler();

        public static void ConfirmOk(string text, MessageBoxConfirmOkHandler onOk)
        {
            MessageBox.ConfirmOk(text, delegate
            {
                if (onOk != null) onOk();
            });
        }
    }
}
