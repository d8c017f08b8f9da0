using System;

namespace Carpa.Net
{
    /// <summary>
    /// The outcome of an async call reported to one handler: Success with the ResultValue, or the
    /// failure's Error and its ErrorMsg.
    /// </summary>
    public class WebServiceEventArgs<T> : EventArgs
    {
        public WebServiceEventArgs(T resultValue)
        {
            Success = true;
            ResultValue = resultValue;
        }

        public WebServiceEventArgs(Exception error)
        {
            Error = error;
        }

        public bool Success { get; private set; }

        public T ResultValue { get; private set; }

        public Exception Error { get; private set; }

        public string ErrorMsg
        {
            get { return Error == null ? null : Error.Message; }
        }
    }
}
