namespace CarpaClient.Crm
{
    using Galbenia.Windows.Controls;
    using System;

    public class ScheduleQueryForm : Form
    {
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal TextEdit topic;
        internal TextEdit content;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.topic = base.GetControl<Galbenia.Windows.Controls.TextEdit>("topic");
            this.content = base.GetControl<Galbenia.Windows.Controls.TextEdit>("content");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            ScheduleQueryAction action = (ScheduleQueryAction) base.Action;
            __button1.Click += new EventHandler(action.doSave);
        }
    }
}
