/*
 * Resolves the startDate and endDate editors, auditState, several selectors, billcode, the result
 * grid and buttons by name, then wires the form's Loaded event, btnQuery, the grid and two buttons
 * to SelectVipAddMoneyBillDraftAction.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    public class SelectVipAddMoneyBillDraftForm : Form
    {
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal DropDownEdit auditState;
        internal Button btnQuery;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal DropDownEdit Currency;
        internal XWSelectorEdit dtypeFullName;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit Denominated;
        internal TextEdit billcode;
        internal XWGrid grid;
        internal Button showLendBill;
        internal Button btnConfirm;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.startDate = base.GetControl<DateEdit>("startDate");
            this.endDate = base.GetControl<DateEdit>("endDate");
            this.auditState = base.GetControl<DropDownEdit>("auditState");
            this.btnQuery = base.GetControl<Button>("btnQuery");
            this.stypePanel = base.GetControl<HPanel>("stypePanel");
            this.stype = base.GetControl<XWSelectorEdit>("stype");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.dtypeFullName = base.GetControl<XWSelectorEdit>("dtypeFullName");
            this.etypeFullName = base.GetControl<XWSelectorEdit>("etypeFullName");
            this.Denominated = base.GetControl<XWSelectorEdit>("Denominated");
            this.billcode = base.GetControl<TextEdit>("billcode");
            this.grid = base.GetControl<XWGrid>("grid");
            this.showLendBill = base.GetControl<Button>("showLendBill");
            this.btnConfirm = base.GetControl<Button>("btnConfirm");
            SelectVipAddMoneyBillDraftAction action = (SelectVipAddMoneyBillDraftAction) base.Action;
            // Loaded is the form's own event, subscribed through base, so doLoaded runs when the
            // form raises it rather than on any single control.
            base.Loaded += action.doLoaded;
            // btnQuery is the only trigger for doQuery wired here; none of the filter editors has
            // a handler, so editing them alone does not call it.
            this.btnQuery.Click += action.doQuery;
            // The grid's RowDoubleClick and btnConfirm's Click share doConfirm, so double-clicking
            // a row and pressing the button take one path and a change to doConfirm affects both.
            this.grid.RowDoubleClick += action.doConfirm;
            this.showLendBill.Click += action.doShowBill;
            this.btnConfirm.Click += action.doConfirm;
        }
    }
}
