/*
 * Sets up a draft-bill selection form for SelectDraftBillAction. InitializeAction fills one field
 * per named control, covering the date range, audit state, many selector editors, two panels and
 * the result grid, and then attaches handlers. The action hears both Loading and Loaded, the query
 * button, the plate-number editor's button and Enter key, and confirmation from either the grid or
 * btnConfirm. Most editors get no handler here.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Common
{
    public class SelectDraftBillForm : Form
    {
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            billtype = this.GetControl<HiddenField>("billtype");
            startDate = this.GetControl<DateEdit>("startDate");
            endDate = this.GetControl<DateEdit>("endDate");
            auditState = this.GetControl<DropDownEdit>("auditState");
            btnQuery = this.GetControl<Button>("btnQuery");
            stypePanel = this.GetControl<HPanel>("stypePanel");
            stype = this.GetControl<XWSelectorEdit>("stype");
            stype2 = this.GetControl<XWSelectorEdit>("stype2");
            Currency = this.GetControl<DropDownEdit>("Currency");
            ImportType = this.GetControl<XWSelectorEdit>("ImportType");
            CarPanel = this.GetControl<HPanel>("CarPanel");
            edRAType = this.GetControl<XWSelectorEdit>("edRAType");
            edPlatenumber = this.GetControl<SelectorEdit>("edPlatenumber");
            btypeFullName = this.GetControl<XWSelectorEdit>("btypeFullName");
            Btype = this.GetControl<XWSelectorEdit>("Btype");
            etypeFullName = this.GetControl<XWSelectorEdit>("etypeFullName");
            FaPiaoCode = this.GetControl<TextEdit>("FaPiaoCode");
            Stock = this.GetControl<XWSelectorEdit>("Stock");
            Checke = this.GetControl<XWSelectorEdit>("Checke");
            ChargeOffType = this.GetControl<DropDownEdit>("ChargeOffType");
            Denominated = this.GetControl<XWSelectorEdit>("Denominated");
            billcode = this.GetControl<TextEdit>("billcode");
            dtypeFullName = this.GetControl<XWSelectorEdit>("dtypeFullName");
            grid = this.GetControl<XWGrid>("grid");
            showLendBill = this.GetControl<Button>("showLendBill");
            btnConfirm = this.GetControl<Button>("btnConfirm");
            // Every control field must be assigned before this point, since the wiring below
            // dereferences them.
            SelectDraftBillAction acm = (SelectDraftBillAction)base.Action;
            // Loading and Loaded go to separate handlers, onLoading and doLoaded, so moving a step
            // from one handler to the other moves it to the other event.
            this.Loading += new System.EventHandler(acm.onLoading);
            this.Loaded += new System.EventHandler(acm.doLoaded);
            btnQuery.Click += new System.EventHandler(acm.doQuery);
            // edPlatenumber is a plain SelectorEdit, not an XWSelectorEdit, and it is the only
            // editor here whose button click and Enter key are routed to the action, through
            // doSelect and doSearch.
            edPlatenumber.ButtonClick += new System.EventHandler(acm.doSelect);
            edPlatenumber.EnterPress += new System.EventHandler<EnterPressEventArgs>(acm.doSearch);
            // Double-clicking a grid row and clicking btnConfirm both run doConfirm, so that
            // handler serves two different controls.
            grid.RowDoubleClick += new System.EventHandler(acm.doConfirm);
            // showLendBill reaches the action through doShowBill and, like btnConfirm, is also
            // kept as a field.
            showLendBill.Click += new System.EventHandler(acm.doShowBill);
            btnConfirm.Click += new System.EventHandler(acm.doConfirm);
        }
        internal HiddenField billtype;
        internal DateEdit startDate;
        internal DateEdit endDate;
        internal DropDownEdit auditState;
        internal Button btnQuery;
        internal HPanel stypePanel;
        internal XWSelectorEdit stype;
        internal XWSelectorEdit stype2;
        internal DropDownEdit Currency;
        internal XWSelectorEdit ImportType;
        internal HPanel CarPanel;
        internal XWSelectorEdit edRAType;
        internal SelectorEdit edPlatenumber;
        internal XWSelectorEdit btypeFullName;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit etypeFullName;
        internal TextEdit FaPiaoCode;
        internal XWSelectorEdit Stock;
        internal XWSelectorEdit Checke;
        internal DropDownEdit ChargeOffType;
        internal XWSelectorEdit Denominated;
        internal TextEdit billcode;
        internal XWSelectorEdit dtypeFullName;
        internal XWGrid grid;
        internal Button showLendBill;
        internal Button btnConfirm;
    }
}
