/*
 * Queries allot apply bills. Date, code, selector and bill-state inputs sit beside btnQuery, whose
 * click goes to doQuery. Selection changes on the master grid go to doSelectionRowChange, and a
 * second grid, detailGrid, sits alongside it. Double-clicking a master row or clicking btnConfirm
 * both reach LoadAllotApplyBillAction.doConfirm. Every control, including the hidden FromBillType,
 * is held in an internal field that other code in the assembly can reach.
 */
using System;

namespace CarpaClient.Common
{
    public class LoadAllotApplyBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// FromBillType is a HiddenField, so it holds a value on the form without offering an
        /// editor.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField FromBillType;
        internal Galbenia.Windows.Controls.DateEdit startDate;
        internal Galbenia.Windows.Controls.DateEdit endDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;
        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        /// <summary>
        /// Comment is a selector edit here, not a text edit, so its lookup passes XWSelectorEdit.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.CheckBoxList billstate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWGrid detailGrid;
        internal Galbenia.Windows.Controls.Button btnConfirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.FromBillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("FromBillType");
            this.startDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
            this.endDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.btnQuery = this.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.dtypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
            this.etypeFullName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.StockIn = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            // billstate is a CheckBoxList, so more than one state can be ticked.
            this.billstate = this.GetControl<Galbenia.Windows.Controls.CheckBoxList>("billstate");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.detailGrid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("detailGrid");
            this.btnConfirm = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");

            LoadAllotApplyBillAction act = (LoadAllotApplyBillAction)this.Action;
            this.btnQuery.Click += new EventHandler(act.doQuery);
            // Row double-click and btnConfirm share doConfirm, so changing its signature or
            // behaviour affects both routes.
            this.grid.RowDoubleClick += new EventHandler(act.doConfirm);
            // Only the master grid's SelectionChanged is bound. detailGrid gets no handler in this
            // method.
            this.grid.SelectionChanged += new EventHandler(act.doSelectionRowChange);
            this.btnConfirm.Click += new EventHandler(act.doConfirm);
        }
    }
}
