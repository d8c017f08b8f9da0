/*
 * Wires the monthly processing form. Three controls are looked up by name, and one selector change
 * and two button clicks are routed to AssetsMonthProcAction handlers.
 */
using System;

namespace CarpaClient.AC
{
    public class AssetsMonthProcForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.TextLabel stypeState;
        internal Galbenia.Windows.Controls.Button MonthProc;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.stypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            this.stypeState = this.GetControl<Galbenia.Windows.Controls.TextLabel>("stypeState");
            // The button named "__button1" is kept only in a local variable, and its click goes to
            // doConvertMonthProc.
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.MonthProc = this.GetControl<Galbenia.Windows.Controls.Button>("MonthProc");

            AssetsMonthProcAction act = (AssetsMonthProcAction)this.Action;
            // Handlers are attached only after every lookup above, because each subscription
            // dereferences a control that has just been fetched.
            this.stypeFullName.Change += new EventHandler(act.DoStypeChange);
            button1.Click += new EventHandler(act.doConvertMonthProc);
            this.MonthProc.Click += new EventHandler(act.doMonthProc);
        }
    }
}
