/*
 * Binds a bill-detail query layout to ZalbenixQryFocusClientForBillDetailAction. It holds the
 * BranchGroup panel, the sOtype and vipcardno selectors with btnLoad, and selectors for Employee,
 * vchType, sOParenttype, sOChildtype and sPtype. It also holds the isCount and isRed check boxes,
 * the grid and btnShowBill. btnLoad runs btnLoadClick, the first unnamed button runs doStat, each
 * grid row passes through doRowRendering when drawn, and btnShowBill runs btnShowBillClick.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Vip {
    public class ZalbenixQryFocusClientForBillDetailForm : Form {
        /// <summary>
        /// Fetched as a panel, with no event attached to it here.
        /// </summary>
        internal HPanel BranchGroup;

        internal XWSelectorEdit sOtype;

        internal XWSelectorEdit vipcardno;

        internal Button btnLoad;

        internal XWSelectorEdit Employee;

        internal XWSelectorEdit vchType;

        internal XWSelectorEdit sOParenttype;

        internal XWSelectorEdit sOChildtype;

        internal XWSelectorEdit sPtype;

        internal CheckBox isCount;

        internal CheckBox isRed;

        internal XWGrid grid;

        internal Button btnShowBill;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction() {
            this.BranchGroup = this.GetControl<HPanel>("BranchGroup");
            this.sOtype = this.GetControl<XWSelectorEdit>("sOtype");
            this.vipcardno = this.GetControl<XWSelectorEdit>("vipcardno");
            this.btnLoad = this.GetControl<Button>("btnLoad");
            this.Employee = this.GetControl<XWSelectorEdit>("Employee");
            this.vchType = this.GetControl<XWSelectorEdit>("vchType");
            this.sOParenttype = this.GetControl<XWSelectorEdit>("sOParenttype");
            this.sOChildtype = this.GetControl<XWSelectorEdit>("sOChildtype");
            this.sPtype = this.GetControl<XWSelectorEdit>("sPtype");
            this.isCount = this.GetControl<CheckBox>("isCount");
            this.isRed = this.GetControl<CheckBox>("isRed");
            Button b = this.GetControl<Button>("__button1");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnShowBill = this.GetControl<Button>("btnShowBill");
            // The cast throws InvalidCastException before any handler is attached if this.Action
            // is of another type.
            ZalbenixQryFocusClientForBillDetailAction Action = (ZalbenixQryFocusClientForBillDetailAction)this.Action;
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnLoad)).Click += new System.EventHandler(Action.btnLoadClick);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(b)).Click += new System.EventHandler(Action.doStat);
            // No RowDoubleClick handler is attached to this grid, so btnShowBillClick is reached
            // only through the btnShowBill button.
            this.grid.RowRendering += new System.EventHandler<DataGridRowRenderingEventArgs>(Action.doRowRendering);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnShowBill)).Click += new System.EventHandler(Action.btnShowBillClick);
        }
    }
}
