// Written after RestoreDataAction (its callers: the polling of new messages stops while a database is restored and
// starts again when the restore is cancelled or fails) and MainAction.SetTimer, the main page's polling it names.
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    public static partial class AppUtilsClient
    {
        /// <summary>
        /// The main page's polling of new messages (MainAction.SetTimer).
        /// </summary>
        public static readonly MessagePolling Msg = new MessagePolling();

        /// <summary>
        /// Stops and starts the main page's timers (the clock and the polling of new messages);
        /// nothing to do before the main page stands.
        /// </summary>
        public class MessagePolling
        {
            static MainAction Main
            {
                get { return PageManager.MainForm == null ? null : PageManager.MainForm.Action as MainAction; }
            }

            public void Stop()
            {
                MainAction main = Main;
                if (main != null) main.StopTimers();
            }

            /// <summary>
            /// Starts the timers again at the interval the business settings give.
            /// </summary>
            public void Start()
            {
                MainAction main = Main;
                if (main != null) main.SetTimer();
            }
        }
    }
}
