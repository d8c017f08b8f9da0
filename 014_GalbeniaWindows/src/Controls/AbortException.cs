using System;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// Ends an operation with a message for the user.
    /// </summary>
    public class AbortException : Exception
    {
        /// <summary>
        /// Ends the operation quietly: the message is empty.
        /// </summary>
        public AbortException()
            : base(string.Empty)
        {
        }

        public AbortException(string message)
            : base(message)
        {
        }
    }
}
