/*
 * Collects the named controls of a panel into fields and connects them to A8NavBusinessAction
 * handlers. Loading the form calls doFormLoaded, changing StypeName calls RefreshData, and the
 * day, month and year buttons share doChangeCategory. The nine clickable labels split into two
 * groups: three go to GoToReport1 and six to GoToReport2. The group decides which method runs, so
 * any finer choice has to come from the event arguments.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.NavUrl
{
    public class A8NavBusinessForm : Form
    {
        internal VPanel NavBusinessVPanel;
        internal HSpacer HsPacer;
        internal XWSelectorEdit StypeName;
        internal Button day;
        internal Button month;
        internal Button year;
        internal TextLabel shourutotal;
        internal TextLabel zhichutotal;
        internal TextLabel liruitotal;
        internal TextLabel outtotal;
        internal TextLabel outqty;
        internal TextLabel intotal;
        internal TextLabel inqty;
        internal TextLabel bqctotal;
        internal TextLabel bqcqty;
        protected override void InitializeAction()
        {
            this.NavBusinessVPanel = GetControl<VPanel>("NavBusinessVPanel");
            this.HsPacer = GetControl<HSpacer>("HsPacer");
            this.StypeName = GetControl<XWSelectorEdit>("StypeName");
            this.day = GetControl<Button>("day");
            this.month = GetControl<Button>("month");
            this.year = GetControl<Button>("year");
            // The labels are filled before the subscriptions below. A label left null here would
            // make its Click subscription throw NullReferenceException.
            this.shourutotal = GetControl<TextLabel>("shourutotal");
            this.zhichutotal = GetControl<TextLabel>("zhichutotal");
            this.liruitotal = GetControl<TextLabel>("liruitotal");
            this.outtotal = GetControl<TextLabel>("outtotal");
            this.outqty = GetControl<TextLabel>("outqty");
            this.intotal = GetControl<TextLabel>("intotal");
            this.inqty = GetControl<TextLabel>("inqty");
            this.bqctotal = GetControl<TextLabel>("bqctotal");
            this.bqcqty = GetControl<TextLabel>("bqcqty");




           A8NavBusinessAction theAction = (A8NavBusinessAction)this.Action;

            this.Loaded += theAction.doFormLoaded;
            this.StypeName.Change += theAction.RefreshData;
            // The same handler receives clicks from all three period buttons.
            this.day.Click += theAction.doChangeCategory;
            this.month.Click += theAction.doChangeCategory;
            this.year.Click += theAction.doChangeCategory;
            // Each label stays in its group: moving one from GoToReport1 to GoToReport2 changes
            // which method its click runs.
            this.shourutotal.Click += theAction.GoToReport1;
            this.zhichutotal.Click += theAction.GoToReport1;
            this.liruitotal.Click += theAction.GoToReport1;
            // The six labels from outtotal to bqcqty all share GoToReport2.
            this.outtotal.Click += theAction.GoToReport2;
            this.outqty.Click += theAction.GoToReport2;
            this.intotal.Click += theAction.GoToReport2;
            this.inqty.Click += theAction.GoToReport2;
            this.bqctotal.Click += theAction.GoToReport2;
            this.bqcqty.Click += theAction.GoToReport2;
        }
    }
}
