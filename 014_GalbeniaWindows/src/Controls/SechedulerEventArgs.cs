using System;
using Carpa.Collections;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A click in a scheduler: the day clicked, and the schedule clicked (null on a day's own
    /// buttons) with its title and id.
    /// </summary>
    public class SechedulerEventArgs : EventArgs
    {
        public SechedulerEventArgs(DateTime date, IHashObject scheduler)
        {
            Date = date;
            Scheduler = scheduler;
        }

        public DateTime Date { get; private set; }

        public IHashObject Scheduler { get; private set; }

        public string Title
        {
            get { return Scheduler == null ? null : Convert.ToString(Scheduler["title"]); }
        }

        public object ShedulerID
        {
            get { return Scheduler == null ? null : Scheduler["SchedulerId"]; }
        }
    }
}
