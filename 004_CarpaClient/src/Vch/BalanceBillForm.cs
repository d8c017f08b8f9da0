/*
 * Sets up a balancing bill form whose behavior lives in BalanceBillAction. InitializeAction
 * resolves hidden fields, labels, date and selector edits, the grid and nine buttons into fields,
 * plus two grid columns into locals, and then attaches handlers. doDataBind runs on Loaded, and
 * btnQuery goes to doQuery. The grid reports rendering, edit start and post-bind summaries, while
 * its number column and multi-select column report edits and selections. Every Button except the
 * print button gets exactly one click handler.
 */
namespace CarpaClient.Vch {
    using System;
    using Galbenia.Windows.Controls;

    public class BalanceBillForm : Form {
        /// <summary>
        /// None of the hidden fields, labels, date edits, selector edits, radio list or text edits
        /// gets an event handler in this form.
        /// </summary>
        internal HiddenField BillNumberId;
        internal HiddenField ifEnabled;
        internal HiddenField costlimt;
        internal HiddenField balancedetails;
        internal HiddenField BillType;
        internal HiddenField NowBalanceTotal;
        internal Label BtypeName;
        internal Label BalanceType;
        internal Label CurrencyLabel;
        internal Label TotalTitle;
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal DropDownEdit BillTypeList;
        internal Button btnQuery;
        internal HPanel stypePanel;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal HPanel ektypePanel;
        internal XWSelectorEdit etypeFullName;
        internal XWSelectorEdit ktypeFullName;
        internal RadioButtonList isReconciliationBill;
        internal TextEdit BillCode;
        internal TextEdit Comment;
        internal XWGrid grid;
        internal Button btnAutoBalance;
        internal Button reBalance;
        internal Button btnShowBill;
        internal Button btnLanvatoBalance;
        internal Button btnPtypeBalance;
        internal XWPrintButton btnPrint;
        internal Button btnConfirm;
        internal Button btnClose;

        protected override void InitializeAction() {
            BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            ifEnabled = base.GetControl<HiddenField>("ifEnabled");
            costlimt = base.GetControl<HiddenField>("costlimt");
            balancedetails = base.GetControl<HiddenField>("balancedetails");
            BillType = base.GetControl<HiddenField>("BillType");
            NowBalanceTotal = base.GetControl<HiddenField>("NowBalanceTotal");
            BtypeName = base.GetControl<Label>("BtypeName");
            BalanceType = base.GetControl<Label>("BalanceType");
            CurrencyLabel = base.GetControl<Label>("CurrencyLabel");
            TotalTitle = base.GetControl<Label>("TotalTitle");
            StartDate = base.GetControl<DateEdit>("StartDate");
            EndDate = base.GetControl<DateEdit>("EndDate");
            BillTypeList = base.GetControl<DropDownEdit>("BillTypeList");
            btnQuery = base.GetControl<Button>("btnQuery");
            stypePanel = base.GetControl<HPanel>("stypePanel");
            Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            Btype = base.GetControl<XWSelectorEdit>("Btype");
            ektypePanel = base.GetControl<HPanel>("ektypePanel");
            etypeFullName = base.GetControl<XWSelectorEdit>("etypeFullName");
            ktypeFullName = base.GetControl<XWSelectorEdit>("ktypeFullName");
            isReconciliationBill = base.GetControl<RadioButtonList>("isReconciliationBill");
            BillCode = base.GetControl<TextEdit>("BillCode");
            Comment = base.GetControl<TextEdit>("Comment");
            grid = base.GetControl<XWGrid>("grid");
            // Both grid columns are kept only in locals, so the subscriptions below are the form's
            // only link to them; adding a handler later needs another GetControl call with the
            // same name.
            var __卍grid卍xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍grid卍xWNumberColumn1");
            var __卍grid卍multiSelectColumn1 = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnAutoBalance = base.GetControl<Button>("btnAutoBalance");
            reBalance = base.GetControl<Button>("reBalance");
            btnShowBill = base.GetControl<Button>("btnShowBill");
            btnLanvatoBalance = base.GetControl<Button>("btnLanvatoBalance");
            btnPtypeBalance = base.GetControl<Button>("btnPtypeBalance");
            btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            btnConfirm = base.GetControl<Button>("btnConfirm");
            btnClose = base.GetControl<Button>("btnClose");
            // The cast throws InvalidCastException if Action is not a BalanceBillAction, and
            // because it precedes every subscription, no handler is attached in that case.
            var first = (BalanceBillAction)Action;
            // doDataBind is attached to Loaded, which is the only form-level event this form
            // subscribes.
            Loaded += first.doDataBind;
            btnQuery.Click += first.doQuery;
            grid.CellRendering += first.OnCellRendering;
            grid.CellBeginEdit += first.doGridCellBeginEdit;
            // Attached to AfterDataBind, so the summary handler runs after each grid bind rather
            // than once on load.
            grid.AfterDataBind += first.doAfterDataBindCalSumary;
            // This number column carries two handlers: DoubleClick goes to
            // doDblClickNowCompleteTotal and Change to doCurTotalChange, so a double-click and an
            // edited value reach different code.
            __卍grid卍xWNumberColumn1.DoubleClick += first.doDblClickNowCompleteTotal;
            __卍grid卍xWNumberColumn1.Change += first.doCurTotalChange;
            __卍grid卍multiSelectColumn1.Change += first.DoSelectChange;
            btnAutoBalance.Click += first.doAutoBalance;
            reBalance.Click += first.doReBalance;
            btnShowBill.Click += first.doShowBill;
            btnLanvatoBalance.Click += first.doLanvatoBalance;
            btnPtypeBalance.Click += first.doPtypeBalance;
            btnConfirm.Click += first.doConfirm;
            // btnClose's click is bound to doIfDelReBalance, and this form attaches no other
            // handler to it.
            btnClose.Click += first.doIfDelReBalance;
        }
}
}
