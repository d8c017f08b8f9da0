using System;
using Carpa.Collections;

namespace MyScheduler
{
    /// <summary>
    /// The scheduler of the pages that load their schedules themselves and hand them over as
    /// DataSource (or RefreshDataSource): RefreshSchedulerList shows what it was given.
    /// </summary>
    public class Scheduler : Galbenia.Windows.Controls.Scheduler
    {
        protected override void LoadSchedules(DateTime begin, DateTime end)
        {
            Render();
        }
    }

    public class SechedulerEventArgs : Galbenia.Windows.Controls.SechedulerEventArgs
    {
        public SechedulerEventArgs(DateTime date, IHashObject scheduler)
            : base(date, scheduler)
        {
        }
    }
}
