using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A character typed into an editor; a handler that sets Handled keeps it out of the text.
    /// </summary>
    public class KeyPressEventArgs : EventArgs
    {
        public KeyPressEventArgs(char c)
        {
            Char = c;
        }

        public char Char { get; private set; }

        public bool Handled { get; set; }
    }
}
