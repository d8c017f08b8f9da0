using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Asks whether an editor's value is valid: a handler sets Result to false and gives the
    /// Message shown to the user.
    /// </summary>
    public class ValidateEventArgs : EventArgs
    {
        public ValidateEventArgs(object value)
        {
            Value = value;
            Result = true;
        }

        public object Value { get; private set; }

        public bool Result { get; set; }

        public string Message { get; set; }
    }
}
