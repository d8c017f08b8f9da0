/*
 * Connects a form's named controls to its DePartFeeRptAction. InitializeAction looks up the date
 * editors, panel, selectors and grid by name and keeps them in internal properties. It then sends
 * the click of "__button1" to ShowData and the click of "__button2" to Detail.
 */
namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;

    public class DePartFeeRptForm : Form
    {
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
            this.Dtype = base.GetControl<XWSelectorEdit>("Dtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Atype = base.GetControl<XWSelectorEdit>("Atype");
            // Both buttons live only in locals, so after setup they are reached only through the
            // Click handlers below.
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            // A form whose Action is not a DePartFeeRptAction fails at this cast.
            DePartFeeRptAction owner = (DePartFeeRptAction) base.Action;
            button.Click += new EventHandler(owner.ShowData);
            button2.Click += new EventHandler(owner.Detail);
        }

        internal DateEdit startdate { get; set; }
        internal DateEdit enddate { get; set; }
        internal HPanel BranchGroup { get; set; }
        internal XWSelectorEdit Dtype { get; set; }
        internal XWSelectorEdit Employee { get; set; }
        internal XWSelectorEdit Atype { get; set; }
        internal XWGrid grid { get; set; }
    }
}
