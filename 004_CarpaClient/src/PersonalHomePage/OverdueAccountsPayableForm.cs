/*
 * Wires a filter form: a radio list, two date edits, three buttons, a check box and a grid are
 * fetched by name, and their Change or Click events are routed to an OverdueAccountsPayableAction.
 */
namespace CarpaClient.PersonalHomePage
{
    using Galbenia.Windows.Controls;
    using CarpaClient.PersonalHomePage;
    using System.IO.IsolatedStorage;
    using System.Windows.Browser;

    public class OverdueAccountsPayableForm : Form
    {
        internal RadioButtonList type;
        internal DateEdit datstartdate;
        internal DateEdit datenddate;
        internal Button btnStop;
        internal Button btnQx;
        internal CheckBox IncludeQc;
        internal XWGrid overdueGrid;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.type = base.GetControl<RadioButtonList>("type");
            this.datstartdate = base.GetControl<DateEdit>("datstartdate");
            this.datenddate = base.GetControl<DateEdit>("datenddate");
            // __button1 is kept as a local rather than a field, so code elsewhere in the assembly
            // cannot reach it through the form the way it can reach btnStop or btnQx.
            Button __button1 = base.GetControl<Button>("__button1");
            this.btnStop = base.GetControl<Button>("btnStop");
            this.btnQx = base.GetControl<Button>("btnQx");
            this.IncludeQc = base.GetControl<CheckBox>("IncludeQc");
            this.overdueGrid = base.GetControl<XWGrid>("overdueGrid");
            // The cast throws InvalidCastException unless Action is an
            // OverdueAccountsPayableAction, and it has to come before the subscriptions because
            // each one binds a method of this instance.
            OverdueAccountsPayableAction action = (OverdueAccountsPayableAction)this.Action;
            this.type.Change += new System.EventHandler(action.DoRadioChange);
            __button1.Click += new System.EventHandler(action.DoArApCxClick);
            this.btnStop.Click += new System.EventHandler(action.DoStopClick);
            this.btnQx.Click += new System.EventHandler(action.DoClearClick);
            // IncludeQc is handled on Click rather than Change, unlike the type radio list above.
            this.IncludeQc.Click += new System.EventHandler(action.doCheckClick);
        }
    }
}
