/*
 * Builds a query area of date, type, state, code and picker controls, together with two grids and
 * three buttons, all routed to a SearchSourceBillAction. btnQuery runs doQuery. SelectAll runs
 * after grid binds its data and detailSelectAll runs after gridptype binds, so each selection step
 * follows every data bind of its own grid. Changing the multi-select column calls doChkChecked,
 * and btnShowBill and btnPtypeConfirm each call their own handler.
 */
using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Common
{
    public class SearchSourceBillForm : Form
    {
        #region 设计器生成的代码
        /// <summary>
        /// BillType is a hidden field, so its value sits on the form without any visible control.
        /// </summary>
        internal HiddenField BillType;

        internal DateEdit startDate;

        internal DateEdit endDate;

        internal XWSelectorEdit ImportType;

        internal DropDownEdit billState;

        internal Button btnQuery;

        internal TextEdit BillCode;

        internal XWSelectorEdit ptypeFullName;

        internal XWSelectorEdit checkeFullName;

        internal XWSelectorEdit Stock;

        internal XWSelectorEdit stypeFullName;

        internal XWSelectorEdit Employee;

        internal TextEdit explain;

        internal TextEdit comment;

        internal XWSelectorEdit Btype;

        internal CheckBox loadcomplete;

        internal XWGrid grid;

        internal XWGrid gridptype;

        internal Button btnShowBill;

        internal Button btnPtypeConfirm;
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillType = this.GetControl<HiddenField>("BillType");

            this.startDate = this.GetControl<DateEdit>("startDate");

            this.endDate = this.GetControl<DateEdit>("endDate");

            this.ImportType = this.GetControl<XWSelectorEdit>("ImportType");

            this.billState = this.GetControl<DropDownEdit>("billState");

            this.btnQuery = this.GetControl<Button>("btnQuery");

            this.BillCode = this.GetControl<TextEdit>("BillCode");

            this.ptypeFullName = this.GetControl<XWSelectorEdit>("ptypeFullName");

            this.checkeFullName = this.GetControl<XWSelectorEdit>("checkeFullName");

            this.Stock = this.GetControl<XWSelectorEdit>("Stock");

            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");

            this.Employee = this.GetControl<XWSelectorEdit>("Employee");

            this.explain = this.GetControl<TextEdit>("explain");

            this.comment = this.GetControl<TextEdit>("comment");

            this.Btype = this.GetControl<XWSelectorEdit>("Btype");

            this.loadcomplete = this.GetControl<CheckBox>("loadcomplete");

            this.grid = this.GetControl<XWGrid>("grid");
            MultiSelectColumn __卍grid卍multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");

            this.gridptype = this.GetControl<XWGrid>("gridptype");

            this.btnShowBill = this.GetControl<Button>("btnShowBill");

            this.btnPtypeConfirm = this.GetControl<Button>("btnPtypeConfirm");

            var action = (SearchSourceBillAction)this.Action;

            // doFormLoaded is attached to Loaded, so it runs when that event fires, not during
            // InitializeAction.
            this.Loaded += action.doFormLoaded;
            btnQuery.Click += action.doQuery;
            // SelectAll is attached to AfterDataBind, so it runs once for each bind of grid, after
            // the rows are in place.
            this.grid.AfterDataBind += action.SelectAll;
            // The multi-select column is only a local, so doChkChecked can be attached only here.
            __卍grid卍multiSelectColumn1.Change += action.doChkChecked;
            // gridptype has its own AfterDataBind handler, detailSelectAll, which is separate from
            // SelectAll on grid.
            this.gridptype.AfterDataBind += action.detailSelectAll;
            this.btnShowBill.Click += action.doShowBill;
            this.btnPtypeConfirm.Click += action.doPtypeConfirm;
        }
        #endregion
    }
}
