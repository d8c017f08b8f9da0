// Written for GoodsBillBase (the older bill generation), after MessageBox.Confirm: its handlers take the
// answer as a string and compare it with MessageBox.YES and MessageBox.NO.
namespace Galbenia.Windows.Common
{
    public delegate void MessageBoxConfirmAnswerHandler<TAnswer>(TAnswer answer);

    public static partial class MessageBox
    {
        /// <summary>The answer of a Confirm closed with OK.</summary>
        public const string YES = "YES";

        /// <summary>The answer of a Confirm closed otherwise.</summary>
        public const string NO = "NO";

        /// <summary>
        /// Asks OK or Cancel; the handler, which declares a string parameter, gets YES for OK, else
        /// NO. (Generic, as Confirm&lt;TAction&gt;, so that a handler whose parameter type is not
        /// written keeps the bool form.)
        /// </summary>
        public static void Confirm<TAnswer>(string text, MessageBoxConfirmAnswerHandler<TAnswer> onClosed) where TAnswer : class
        {
            Confirm(text, delegate(bool ok)
            {
                object answer = ok ? YES : NO;
                if (onClosed != null) onClosed((TAnswer)answer);
            });
        }
    }
}
