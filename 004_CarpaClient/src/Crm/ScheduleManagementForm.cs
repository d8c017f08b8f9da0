/*
 * Sets up a scheduler control and four unnamed buttons and routes their events to
 * ScheduleManagementAction. Scheduler add, delete, day-label and item clicks each pass
 * SechedulerEventArgs to a separate handler, and an item click goes to doUpdateButtonClick. The
 * first three buttons share doRadioButtonListChange, and the fourth calls doSummary.
 */
namespace CarpaClient.Crm
{
    using System;
    using System.Diagnostics;
    using Galbenia.Windows.Controls;

    public class ScheduleManagementForm : Form
    {
        internal HiddenField currentdate;
        internal Scheduler scheduler;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.currentdate = base.GetControl<HiddenField>("currentdate");
            this.scheduler = base.GetControl<Scheduler>("scheduler");
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            ScheduleManagementAction action = (ScheduleManagementAction) base.Action;
            this.scheduler.AddButtonClick += new EventHandler<SechedulerEventArgs>(action.doAddButtonClick);
            this.scheduler.DeleteButtonClick += new EventHandler<SechedulerEventArgs>(action.doDelButtonClick);
            // A click on a day label goes to itemClick, while a click on a schedule item goes to
            // doUpdateButtonClick, so the two are handled apart.
            this.scheduler.DayLabelClick += new EventHandler<SechedulerEventArgs>(action.itemClick);
            this.scheduler.ScheduleItemClick += new EventHandler<SechedulerEventArgs>(action.doUpdateButtonClick);
            // Three buttons share this one handler, so any difference between them has to come
            // from the sender that doRadioButtonListChange receives.
            button.Click += new EventHandler(action.doRadioButtonListChange);
            button2.Click += new EventHandler(action.doRadioButtonListChange);
            button3.Click += new EventHandler(action.doRadioButtonListChange);
            button4.Click += new EventHandler(action.doSummary);
        }
    }
}
