/*
 * Looks up a receiver report screen's panel, date range, Employee and operate selectors and grid.
 * It then routes __button1 to ShowData and __button2 to ShowDayDetail on
 * URetailReceiverReportAction.
 */
namespace CarpaClient.SaleSystem {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class URetailReceiverReportForm : Form {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit Employee;
        /// <summary>
        /// Like Employee, operate is only stored; no event of either selector is handled here.
        /// </summary>
        internal XWSelectorEdit operate;
        internal XWGrid grid;

        protected override void InitializeAction() {
            this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.operate = base.GetControl<XWSelectorEdit>("operate");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            Button button2 = base.GetControl<Button>("__button2");
            URetailReceiverReportAction action = (URetailReceiverReportAction) base.Action;
            button.Click += new EventHandler(action.ShowData);
            button2.Click += new EventHandler(action.ShowDayDetail);
        }
    }
}
