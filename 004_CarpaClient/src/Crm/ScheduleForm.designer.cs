namespace CarpaClient.Crm
{
    using Galbenia.Windows.Controls;
    using System;

    public class ScheduleForm : Form
    {
        internal HiddenField flag;
        internal HiddenField id;
        internal HiddenField Names;
        internal HiddenField IDs;
        internal HiddenField needRefresh;
        internal HiddenField scheduledata;
        internal HiddenField schedulerlist;
        internal DateEdit createDate;
        internal Label week;
        internal SelectorEdit writeTo;
        internal TextEdit title;
        internal MemoEdit content;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.flag = base.GetControl<Galbenia.Windows.Controls.HiddenField>("flag");
            this.id = base.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.Names = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Names");
            this.IDs = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IDs");
            this.needRefresh = base.GetControl<Galbenia.Windows.Controls.HiddenField>("needRefresh");
            this.scheduledata = base.GetControl<Galbenia.Windows.Controls.HiddenField>("scheduledata");
            this.schedulerlist = base.GetControl<Galbenia.Windows.Controls.HiddenField>("schedulerlist");
            this.createDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("createDate");
            this.week = base.GetControl<Galbenia.Windows.Controls.Label>("week");
            this.writeTo = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("writeTo");
            this.title = base.GetControl<Galbenia.Windows.Controls.TextEdit>("title");
            this.content = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("content");
            Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Button __button4 = base.GetControl<Galbenia.Windows.Controls.Button>("__button4");
            ScheduleAction action = (ScheduleAction) base.Action;
            base.Loaded += new EventHandler(action.doInitializeAction);
            this.createDate.Change += new EventHandler(action.doChangeDate);
            this.writeTo.SelectorSelected += new EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doSelected);
            __button1.Click += new EventHandler(action.doSave);
            __button2.Click += new EventHandler(action.doSaveAndContinue);
            __button3.Click += new EventHandler(action.doClose);
            __button4.Click += new EventHandler(action.doReturn);
        }
    }
}
