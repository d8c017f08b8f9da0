/*
 * Binds a retail sales query screen's BranchGroup panel, date range, selectors, grid and btnMx to
 * fields. It sends two clicks to UQueryRetailDateSaleAction: __button1 to doStat and btnMx to
 * doShowMx.
 */
namespace CarpaClient.SaleSystem {
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using System;

    public class UQueryRetailDateSaleForm : Form {
        internal HPanel BranchGroup;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit sBtype;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit Employee;
        internal XWGrid grid;
        /// <summary>
        /// Unlike __button1, btnMx is kept in a field, so it stays reachable from the assembly
        /// after initialization.
        /// </summary>
        internal Button btnMx;

        protected override void InitializeAction() {
            this.BranchGroup = base.GetControl<HPanel>("BranchGroup");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.sPtype = base.GetControl<XWSelectorEdit>("sPtype");
            this.sBtype = base.GetControl<XWSelectorEdit>("sBtype");
            this.sKtype = base.GetControl<XWSelectorEdit>("sKtype");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            Button button = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnMx = base.GetControl<Button>("btnMx");
            UQueryRetailDateSaleAction action = (UQueryRetailDateSaleAction) base.Action;
            button.Click += new EventHandler(action.doStat);
            // This subscription goes through the field, so it must stay after the btnMx lookup.
            this.btnMx.Click += new EventHandler(action.doShowMx);
        }
    }
}
