using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Ends an operation with a message for the user.
    /// </summary>
    public class AbortException : Exception
    {
        public AbortException()
        {
        }

        public AbortException(string message)
            : base(message)
        {
        }
    }
}
