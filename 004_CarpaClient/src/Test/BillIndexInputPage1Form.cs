/*
 * Connects an input page to a BillIndexInputPage1Action. The page holds a billtype drop-down,
 * start and end date edits and an etypeFullName selector. Changes to billtype go to doTypeChange,
 * and __button1's click goes to doConfirm.
 */
namespace CarpaClient.Test
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class BillIndexInputPage1Form : Form
    {
        internal Galbenia.Windows.Controls.DropDownEdit billtype;
        internal Galbenia.Windows.Controls.DateEdit tstartdate;
        internal Galbenia.Windows.Controls.DateEdit tenddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;

        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.billtype = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("billtype");
            this.tstartdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("tstartdate");
            this.tenddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("tenddate");
            this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            BillIndexInputPage1Action action = ((BillIndexInputPage1Action)(this.Action));
            // Only billtype has a change handler, and the two dates and the selector have no event
            // of their own wired here.
            this.billtype.Change += new EventHandler(action.doTypeChange);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
