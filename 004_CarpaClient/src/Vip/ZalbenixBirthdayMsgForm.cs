namespace CarpaClient.Vip
{
    using CarpaClient.Controls;
    using Carpa.Collections;
    using System;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Resources;

    public class ZalbenixBirthdayMsgForm : Form
    {
        internal MonthEdit meBeginDay;
        /// <summary>
        /// The day edits get no handlers, so changing only a day raises nothing from this form.
        /// </summary>
        internal DayEdit edBeginDay;
        internal MonthEdit meEndDay;
        internal DayEdit edEndDay;
        internal XWGrid grid;

        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.meBeginDay = base.GetControl<MonthEdit>("meBeginDay");
            this.edBeginDay = base.GetControl<DayEdit>("edBeginDay");
            this.meEndDay = base.GetControl<MonthEdit>("meEndDay");
            this.edEndDay = base.GetControl<DayEdit>("edEndDay");
            Button button1 = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The cast throws InvalidCastException if Action is not a ZalbenixBirthdayMsgAction.
            ZalbenixBirthdayMsgAction action = (ZalbenixBirthdayMsgAction)this.Action;
            // Begin and end months have separate handlers, so each edit updates only its own side.
            this.meBeginDay.Change += new EventHandler(action.changeBeginDay);
            this.meEndDay.Change += new EventHandler(action.changeEndDay);
            button1.Click += new EventHandler(action.doStat);
        }

        public ZalbenixBirthdayMsgForm()
        {
        }
    }
}
