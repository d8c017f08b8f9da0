using System.Windows.Input;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// The state of the keyboard's modifier keys.
    /// </summary>
    public static class KeyboardUtils
    {
        /// <summary>
        /// True while a Ctrl key is held down.
        /// </summary>
        public static bool IsControlKeyDown
        {
            get { return (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control; }
        }
    }
}
