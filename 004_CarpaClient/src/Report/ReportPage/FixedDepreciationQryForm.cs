/*
 * Fetches year and month drop-downs, a selector and a save button by name. Only the button is
 * wired, with its Click going to DoOKClick on FixedDepreciationQryAction, so the three inputs are
 * exposed just as internal fields with no handlers here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;
namespace CarpaClient.Report.ReportPage
{
    public class FixedDepreciationQryForm : Form
    {
        internal DropDownEdit Year;
        internal DropDownEdit Month;
        internal GraspXWSelectorEdit FixedAssets;
        internal GraspButton SaveBtn;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.Year = this.GetControl<DropDownEdit>("Year");
            this.Month = this.GetControl<DropDownEdit>("Month");
            this.FixedAssets = this.GetControl<GraspXWSelectorEdit>("FixedAssets");
            this.SaveBtn = this.GetControl<GraspButton>("SaveBtn");
            FixedDepreciationQryAction action = (FixedDepreciationQryAction)this.Action;
            this.SaveBtn.Click += new EventHandler(action.DoOKClick);
        }
    }
}
