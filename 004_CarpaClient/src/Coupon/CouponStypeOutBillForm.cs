#region File metadata

// Generated from: CouponStypeOutBillForm
// Namespace:      CarpaClient.Coupon
// File name:      CouponStypeOutBillForm.cs

#endregion

namespace CarpaClient.Coupon
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// Class CouponStypeOutBillForm.
    /// </summary>
    public class CouponStypeOutBillForm : Form
    {
        /// <summary>
        /// Each field below stays null until InitializeAction assigns it with GetControl, so no
        /// handler or other code should touch these fields before that method runs.
        /// </summary>
        internal Label lblTitle;

        /// <summary>
        /// None of the hidden fields has a handler attached in this form. Any reading or writing of
        /// their values happens in code outside InitializeAction.
        /// </summary>
        internal HiddenField BillNumberId;

        internal HiddenField BillType;

        internal HiddenField isini;

        internal HiddenField hdnGridReadOnly;

        internal HiddenField UserConfig;

        /// <summary>
        /// The four labels (Maker, UpdateE, Checker, Tallyer) have no events wired here.
        /// </summary>
        internal TextLabel Maker;

        internal TextLabel UpdateE;

        internal TextLabel Checker;

        internal TextLabel Tallyer;

        /// <summary>
        /// FlowPanelParent and FlowPanel are fetched as containers only. No handler is attached to
        /// either.
        /// </summary>
        internal VPanel FlowPanelParent;

        internal FlowPanel FlowPanel;

        /// <summary>
        /// A change to BillDate is routed to doBillDateChange in the action.
        /// </summary>
        internal DateEdit BillDate;

        internal TextEdit BillCode;

        /// <summary>
        /// Subsite and Employee each get their own Change handler below. Department is looked up
        /// but has no handler in this form.
        /// </summary>
        internal XWSelectorEdit Subsite;

        internal XWSelectorEdit Employee;

        internal XWSelectorEdit Department;

        /// <summary>
        /// StockOut and StockIn are both routed to doKtypeChange, so that one handler runs for
        /// either control and receives the raising control as its sender.
        /// </summary>
        internal XWSelectorEdit StockOut;

        internal XWSelectorEdit StockIn;

        /// <summary>
        /// Currency and ExchangeRate have no handlers attached here.
        /// </summary>
        internal DropDownEdit Currency;

        internal NumberEdit ExchangeRate;

        /// <summary>
        /// Explain and Comment are each wired twice, once for Change and once for EnterPress, each
        /// time to a separate handler.
        /// </summary>
        internal XWSelectorEdit Explain;

        internal XWSelectorEdit Comment;

        /// <summary>
        /// Grid carries four grid-level subscriptions. Six of its columns get their own
        /// column-level handlers.
        /// </summary>
        internal XWGrid Grid;

        internal ExpandablePageControl CouponPanel;

        internal Run CouponPanelRun;

        internal HPanel AtypePanel;

        /// <summary>
        /// MultAtype has no handler. Its companion button MultAtypeSelect is routed to
        /// doMultAtypeSelect, and Atype changes go to doAtypeChange.
        /// </summary>
        internal HiddenField MultAtype;

        internal Button MultAtypeSelect;

        internal XWSelectorEdit Atype;

        /// <summary>
        /// Of the three amount fields, only Preference has a Change handler (doPreferenceChange).
        /// TotalInmoney and AfterPreference have none here.
        /// </summary>
        internal NumberEdit TotalInmoney;

        internal NumberEdit Preference;

        internal NumberEdit AfterPreference;

        /// <summary>
        /// btnPrint and SerialPrint have no Click handler in this form. The two report actions
        /// looked up next to them receive the master-data and detail-list handlers.
        /// </summary>
        internal XWPrintButton btnPrint;

        internal XWPrintButton SerialPrint;

        internal Button ShowPtype;

        internal Button LoadAuditBill;

        internal Button btnQueryAtype;

        internal Button LoadDraft;

        /// <summary>
        /// VaildataDraft and VaildataSave both go to doVaildata. That handler gets the clicked
        /// button as sender, which is how it can tell the two apart.
        /// </summary>
        internal Button VaildataDraft;

        internal Button VaildataSave;

        /// <summary>
        /// btnClose is looked up but no handler is attached to it here.
        /// </summary>
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each string must match a control name in the form layout. The lookups run in layout
            // order.
            this.lblTitle = base.GetControl<Label>("lblTitle");
            this.BillNumberId = base.GetControl<HiddenField>("BillNumberId");
            this.BillType = base.GetControl<HiddenField>("BillType");
            this.isini = base.GetControl<HiddenField>("isini");
            this.hdnGridReadOnly = base.GetControl<HiddenField>("hdnGridReadOnly");
            this.UserConfig = base.GetControl<HiddenField>("UserConfig");
            this.Maker = base.GetControl<TextLabel>("Maker");
            this.UpdateE = base.GetControl<TextLabel>("UpdateE");
            this.Checker = base.GetControl<TextLabel>("Checker");
            this.Tallyer = base.GetControl<TextLabel>("Tallyer");
            this.FlowPanelParent = base.GetControl<VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<DateEdit>("BillDate");
            this.BillCode = base.GetControl<TextEdit>("BillCode");
            this.Subsite = base.GetControl<XWSelectorEdit>("Subsite");
            this.Employee = base.GetControl<XWSelectorEdit>("Employee");
            this.Department = base.GetControl<XWSelectorEdit>("Department");
            this.StockOut = base.GetControl<XWSelectorEdit>("StockOut");
            this.StockIn = base.GetControl<XWSelectorEdit>("StockIn");
            this.Currency = base.GetControl<DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<NumberEdit>("ExchangeRate");
            this.Explain = base.GetControl<XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<XWSelectorEdit>("Comment");
            this.Grid = base.GetControl<XWGrid>("Grid");

            // Columns
            XWSelectorColumn _卍Grid卍xWSelectorColumn1 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");

            // Like the first one, each column is held only in a local used for event wiring at the
            // end of this method. None is kept as a field.
            XWSelectorColumn _卍Grid卍xWSelectorColumn2 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");

            XWSelectorColumn _卍Grid卍xWSelectorColumn3 = base.GetControl<XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");

            XWNumberColumn _卍Grid卍xWNumberColumn1 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");

            XWNumberColumn _卍Grid卍xWNumberColumn2 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");

            XWNumberColumn _卍Grid卍xWNumberColumn3 = base.GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            this.CouponPanel = base.GetControl<ExpandablePageControl>("CouponPanel");
            this.CouponPanelRun = base.GetControl<Run>("CouponPanelRun");
            this.AtypePanel = base.GetControl<HPanel>("AtypePanel");
            this.MultAtype = base.GetControl<HiddenField>("MultAtype");
            this.MultAtypeSelect = base.GetControl<Button>("MultAtypeSelect");
            this.Atype = base.GetControl<XWSelectorEdit>("Atype");
            this.TotalInmoney = base.GetControl<NumberEdit>("TotalInmoney");
            this.Preference = base.GetControl<NumberEdit>("Preference");
            this.AfterPreference = base.GetControl<NumberEdit>("AfterPreference");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");

            // Actions
            ReportAction _action1 = base.GetControl<ReportAction>("__reportAction1");
            // The report action fetched just above and the one after SerialPrint also live only in
            // locals, for wiring.
            this.SerialPrint = base.GetControl<XWPrintButton>("SerialPrint");

            // Actions
            ReportAction _action2 = base.GetControl<ReportAction>("__reportAction2");
            this.ShowPtype = base.GetControl<Button>("ShowPtype");
            this.LoadAuditBill = base.GetControl<Button>("LoadAuditBill");
            this.btnQueryAtype = base.GetControl<Button>("btnQueryAtype");
            this.LoadDraft = base.GetControl<Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Button>("VaildataSave");
            this.btnClose = base.GetControl<CloseButton>("btnClose");

            // Actions
            CouponStypeOutBillAction _action3 = ((CouponStypeOutBillAction)(this.Action));

            // The cast above throws InvalidCastException if Action is not a
            // CouponStypeOutBillAction. All subscriptions come after every lookup because they go
            // through fields and locals filled above. Loaded is raised on the form itself, so it
            // is reached through base.
            base.Loaded += new EventHandler(_action3.doFormLoaded);
            this.BillDate.Change += new EventHandler(_action3.doBillDateChange);
            this.Subsite.Change += new EventHandler(_action3.doStypeChange);
            this.Employee.Change += new EventHandler(_action3.doEtypeChange);
            this.StockOut.Change += new EventHandler(_action3.doKtypeChange);
            this.StockIn.Change += new EventHandler(_action3.doKtypeChange);
            this.Explain.Change += new EventHandler(_action3.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(_action3.doExpEnterPress);
            this.Comment.Change += new EventHandler(_action3.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(_action3.doComEnterPress);
            // RowDoubleClick goes to doDisplayRowSerial. SelectionChanged goes to DoLoadCoupon, so
            // moving the selection runs that handler. CellBeginEdit passes
            // DataGridCellBeginEditEventArgs to DoCellBeginEdit.
            this.Grid.RowDoubleClick += new EventHandler(_action3.doDisplayRowSerial);
            this.Grid.SelectionChanged += new EventHandler(_action3.DoLoadCoupon);
            this.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(_action3.DoCellBeginEdit);
            this.Grid.SummaryChanged += new EventHandler(_action3.doSummaryChanged);
            // The first selector column is hooked through GetDisplayText rather than Change, so
            // its shown text comes from DoGetCouponCodeDisplayText.
            _卍Grid卍xWSelectorColumn1.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(_action3.DoGetCouponCodeDisplayText);
            // Columns 2 and 3 share doCouponChange. Each call carries a ColumnChangeEventArgs for
            // the edited cell.
            _卍Grid卍xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(_action3.doCouponChange);
            _卍Grid卍xWSelectorColumn3.Change += new EventHandler<ColumnChangeEventArgs>(_action3.doCouponChange);
            // Each number column has its own handler: doQtyChange, doCostPriceChange and
            // doCostTotalChange.
            _卍Grid卍xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(_action3.doQtyChange);
            _卍Grid卍xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(_action3.doCostPriceChange);
            _卍Grid卍xWNumberColumn3.Change += new EventHandler<ColumnChangeEventArgs>(_action3.doCostTotalChange);
            this.MultAtypeSelect.Click += new EventHandler(_action3.doMultAtypeSelect);
            this.Atype.Change += new EventHandler(_action3.doAtypeChange);
            this.Preference.Change += new EventHandler(_action3.doPreferenceChange);
            // Each report event has exactly one handler here. The first report action uses
            // doInitReportDetailList and doGetReportMasterData, and the second uses the coupon
            // variants of both.
            _action1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(_action3.doInitReportDetailList);
            _action1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(_action3.doGetReportMasterData);
            _action2.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(_action3.doGetCouponReportMasterData);
            _action2.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(_action3.doInitCouponReportDetailList);
            // Each of these buttons gets a separate Click handler, except the last two, which
            // share doVaildata.
            this.ShowPtype.Click += new EventHandler(_action3.doShowPtype);
            this.LoadAuditBill.Click += new EventHandler(_action3.doLoadAuditBill);
            this.btnQueryAtype.Click += new EventHandler(_action3.doQueryAuditAtype);
            this.LoadDraft.Click += new EventHandler(_action3.doLoadDraft);
            this.VaildataDraft.Click += new EventHandler(_action3.doVaildata);
            this.VaildataSave.Click += new EventHandler(_action3.doVaildata);
        }
    }
}
