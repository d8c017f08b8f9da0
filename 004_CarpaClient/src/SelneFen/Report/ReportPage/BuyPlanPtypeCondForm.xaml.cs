/*
 * Fetches the controls of a BuyPlanPtypeCondForm condition form by name and sends only the Confirm
 * click to DoConfirm on a BuyPlanPtypeCondAction. The selectors, the begin and end dates, the
 * plan-day number, the HBlocks and the spacers are stored as fields with no handlers.
 */
using CarpaClient.Report.ReportPage;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;


namespace SelneFen.Report.ReportPage
{
    public class BuyPlanPtypeCondForm : Form
    {
        internal GraspControls.GraspXWSelectorEdit Ktype;
        internal GraspControls.GraspXWSelectorEdit Ptype;
        internal Galbenia.Windows.Controls.VSpacer VSpacer1;
        /// <summary>
        /// Inside this class the simple name DateTime refers to this HBlock field, so the
        /// System.DateTime type needs its full name here.
        /// </summary>
        internal Galbenia.Windows.Controls.HBlock DateTime;
        internal GraspControls.GraspDateEdit BeginDate;
        internal GraspControls.GraspDateEdit EndDate;
        internal Galbenia.Windows.Controls.VSpacer VSpacer2;
        internal Galbenia.Windows.Controls.HBlock PlanDay;
        internal Galbenia.Windows.Controls.NumberEdit PlanDays;
        internal GraspControls.GraspButton Confirm;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.Ktype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ktype");
            this.Ptype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
            this.VSpacer1 = base.GetControl<Galbenia.Windows.Controls.VSpacer>("VSpacer1");
            this.DateTime = base.GetControl<Galbenia.Windows.Controls.HBlock>("DateTime");
            this.BeginDate = base.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = base.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.VSpacer2 = base.GetControl<Galbenia.Windows.Controls.VSpacer>("VSpacer2");
            this.PlanDay = base.GetControl<Galbenia.Windows.Controls.HBlock>("PlanDay");
            this.PlanDays = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("PlanDays");
            this.Confirm = base.GetControl<GraspControls.GraspButton>("Confirm");
            // This direct cast throws InvalidCastException if Action is not a
            // BuyPlanPtypeCondAction, and then Confirm stays unwired.
            BuyPlanPtypeCondAction @__action = ((BuyPlanPtypeCondAction)(this.Action));
            this.Confirm.Click += new System.EventHandler(@__action.DoConfirm);
        }
    }
}
