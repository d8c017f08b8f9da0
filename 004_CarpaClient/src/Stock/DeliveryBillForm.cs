// Written for DeliveryBillAction and DeliveryBackBillAction (menus LIMIT_ERP_POS_TRANS_BILL and
// LIMIT_ERP_POS_TRANS_BACK_BILL), whose forms stand in no file: the named controls the two actions use,
// wired after the twin page of the same layout (InnerStockTranForm), plus the request-bill load, the
// line import and the price adjustment the delivery actions add.
namespace CarpaClient.Stock
{
    using System;
    using System.ComponentModel;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// The handlers the delivery bill page wires; DeliveryBillAction and DeliveryBackBillAction both
    /// hold them (their own or GoodsBillAction's), so one form serves the two bills.
    /// </summary>
    public interface IDeliveryBillAction
    {
        void doFormChange(object sender, EventArgs e);
        void doFormClose(object sender, CancelEventArgs e);
        void doFormLoaded(object sender, EventArgs e);
        void doCaclPrice(object sender, EventArgs e);
        void doStockInTimeQty(object sender, EventArgs e);
        void doShowHeadDetail(object sender, EventArgs e);
        void doModiBill(object sender, EventArgs e);
        void doRedWord(object sender, EventArgs e);
        void doImportBill(object sender, EventArgs e);
        void doImport(object sender, EventArgs e);
        void doPriceAdjust(object sender, EventArgs e);
        void doBtnExplain(object sender, EventArgs e);
        void dobtnBillLog(object sender, EventArgs e);
        void DoUpFile(object sender, EventArgs e);
        void dobtnPrintRecord(object sender, EventArgs e);
        void doAddPrintCount(object sender, EventArgs e);
        void doBillCustom(object sender, EventArgs e);
        void doSendMessage(object sender, EventArgs e);
        void RefreshVirtualStock(object sender, EventArgs e);
        void DoDeleteIsQtyZero(object sender, EventArgs e);
        void doDataChange(object sender, EventArgs e);
        void doEtypeChange(object sender, EventArgs e);
        void doStypeChange(object sender, EventArgs e);
        void doKtypeChangeNew(object sender, EventArgs e);
        void DoCostSaleChange(object sender, EventArgs e);
        void CurrencyChange(object sender, EventArgs e);
        void doExpDataChange(object sender, EventArgs e);
        void doExpEnterPress(object sender, EnterPressEventArgs e);
        void doComDataChange(object sender, EventArgs e);
        void doComEnterPress(object sender, EnterPressEventArgs e);
        void DoEntryCodeEnter(object sender, EnterPressEventArgs e);
        void doSsFocus(object sender, EventArgs e);
        void doPjtm(object sender, EventArgs e);
        void doGridFocus(object sender, EventArgs e);
        void doAuditBill(object sender, EventArgs e);
        void doTmdh(object sender, EventArgs e);
        void doBdMl(object sender, EventArgs e);
        void doJgck(object sender, EventArgs e);
        void doXyed(object sender, EventArgs e);
        void doJgtz(object sender, EventArgs e);
        void doPjxq(object sender, EventArgs e);
        void doTmhd(object sender, EventArgs e);
        void doKcfb(object sender, EventArgs e);
        void doTmdy(object sender, EventArgs e);
        void doJjfx(object sender, EventArgs e);
        void doXnkcxj(object sender, EventArgs e);
        void doLsxsqk(object sender, EventArgs e);
        void doLsbj(object sender, EventArgs e);
        void doKlFocus(object sender, EventArgs e);
        void doSelPrice(object sender, EventArgs e);
        void doSelectGoodsNumber(object sender, EventArgs e);
        void doCellRendering(object sender, DataGridCellRenderingEventArgs e);
        void doNewRecord(object sender, DataGridNewRecordEventArgs e);
        void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e);
        void doDisplayRowSerial(object sender, EventArgs e);
        void doSelectionBeforeChangedTwo(object sender, EventArgs e);
        void doLoadSerial(object sender, EventArgs e);
        void doViewOutSerial(object sender, SelectorShortcutPressEventArgs e);
        void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e);
        void doViewOutSerial(object sender, SelectorDoubleClickEventArgs e);
        void doGridStypeStockChange(object sender, ColumnChangeEventArgs e);
        void doGridInStockChange(object sender, ColumnChangeEventArgs e);
        void doPtypeChange(object sender, ColumnChangeEventArgs e);
        void doItemChange(object sender, ColumnChangeEventArgs e);
        void selectUnit(object sender, EventArgs e);
        void doQtyDblClick(object sender, EventArgs e);
        void doMQtyChange(object sender, ColumnChangeEventArgs e);
        void doMPriceChange(object sender, ColumnChangeEventArgs e);
        void doQtyChange(object sender, ColumnChangeEventArgs e);
        void doPriceChange(object sender, ColumnChangeEventArgs e);
        void doUnitRateChange(object sender, ColumnChangeEventArgs e);
        void doNQtyChange(object sender, ColumnChangeEventArgs e);
        void doCostDisplayText(object sender, ColumnGetDisplayTextEventArgs e);
        void doTotalChange(object sender, EventArgs e);
        void SaleBillAction_BeforeNotifyConfig(object sender, EventArgs e);
        void doMultQueryPtype(object sender, EventArgs e);
        void DoChechBill(object sender, EventArgs e);
        void DoChechBillProcess(object sender, EventArgs e);
        void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e);
        void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e);
        void DoInitReportStyle(object sender, ReportInitStyleEventArgs e);
        void doGetSerialReportMasterData(object sender, ReportGetMasterDataEventArgs e);
        void doInitSerialReportDetailList(object sender, ReportInitDetailListEventArgs e);
        void doLoadApplyBill(object sender, EventArgs e);
        void doLoadAuditBill(object sender, EventArgs e);
        void doLoadDraft(object sender, EventArgs e);
        void doInnerVaildata(object sender, EventArgs e);
        void doQueryBill(object sender, EventArgs e);
        void doQueryAuditAtype(object sender, EventArgs e);
    }

    /// <summary>
    /// 配送单 (Stock/DeliveryBill.gaml): the named controls of the delivery bill page; the controls
    /// and events are those of the inner transfer page (InnerStockTranForm), wired to the page's action
    /// through IDeliveryBillAction.
    /// </summary>
    public class DeliveryBillForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField BillType;

        internal Galbenia.Windows.Controls.HiddenField BillNumberId;

        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;

        internal Galbenia.Windows.Controls.HiddenField FromBillNumberID;

        internal Galbenia.Windows.Controls.HiddenField costsale;

        internal Galbenia.Windows.Controls.DropDownEdit PriceType;

        internal Galbenia.Windows.Controls.Button CaclPrice;

        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;

        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;

        internal Galbenia.Windows.Controls.MenuItem modifyBill;

        internal Galbenia.Windows.Controls.MenuItem RedWord;

        internal Galbenia.Windows.Controls.MenuItem ImportBill;

        internal Galbenia.Windows.Controls.MenuItem btnImport;

        internal Galbenia.Windows.Controls.MenuItem PriceAdjust;

        internal Galbenia.Windows.Controls.MenuItem btnExplain;

        internal Galbenia.Windows.Controls.MenuItem btnBillLog;

        internal Galbenia.Windows.Controls.MenuItem btnUpFile;

        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;

        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;

        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;

        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;

        internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;

        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;

        internal Galbenia.Windows.Controls.DateEdit BillDate;

        internal Galbenia.Windows.Controls.TextEdit BillCode;

        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;

        internal Galbenia.Windows.Controls.XWSelectorEdit Department;

        internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;

        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;

        internal Galbenia.Windows.Controls.CheckBox costSaleCheck;

        internal Galbenia.Windows.Controls.DropDownEdit Currency;

        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;

        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;

        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;

        internal Galbenia.Windows.Controls.TextEdit entryCode;

        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;

        internal Galbenia.Windows.Controls.TextEdit linkAddr;

        internal Galbenia.Windows.Controls.TextEdit linkMan;

        internal Galbenia.Windows.Controls.TextEdit linkTel;

        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;

        internal CarpaClient.Controls.FXGrid Grid;

        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;

        internal Galbenia.Windows.Controls.TextEdit QueryFilter;

        internal Galbenia.Windows.Controls.Button QueryPtype;

        internal Galbenia.Windows.Controls.Button auditBill;

        internal Galbenia.Windows.Controls.Button auditBillProcess;

        internal Galbenia.Windows.Controls.ReportAction printAction;

        internal Galbenia.Windows.Controls.ReportAction printSerialAction;

        internal Galbenia.Windows.Controls.Button LoadApplyBill;

        internal Galbenia.Windows.Controls.Button LoadAuditBill;

        internal Galbenia.Windows.Controls.Button LoadDraft;

        internal Galbenia.Windows.Controls.Button VaildataDraft;

        internal Galbenia.Windows.Controls.Button VaildataSave;

        internal Galbenia.Windows.Controls.Button btnQueryBill;

        internal Galbenia.Windows.Controls.Button btnQueryAtype;

        internal Galbenia.Windows.Controls.CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.FromBillNumberID = base.GetControl<Galbenia.Windows.Controls.HiddenField>("FromBillNumberID");
            this.costsale = base.GetControl<Galbenia.Windows.Controls.HiddenField>("costsale");
            this.PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.CaclPrice = base.GetControl<Galbenia.Windows.Controls.Button>("CaclPrice");
            this.StockQtyInTime = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.ImportBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.btnImport = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnImport");
            this.PriceAdjust = base.GetControl<Galbenia.Windows.Controls.MenuItem>("PriceAdjust");
            this.btnExplain = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreshVirtualStock = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.StockOut = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            this.StockIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            this.costSaleCheck = base.GetControl<Galbenia.Windows.Controls.CheckBox>("costSaleCheck");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.warehouseoutday = base.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
            this.linkAddr = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
            this.linkMan = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
            this.linkTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
            this.IsNeedTransport = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.printAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printAction");
            this.printSerialAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printSerialAction");
            this.LoadApplyBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadApplyBill");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            Galbenia.Windows.Controls.Hotkey hotkey1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey hotkey2 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey hotkey3 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey hotkey4 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey hotkey5 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey hotkey6 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            Galbenia.Windows.Controls.Hotkey hotkey7 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
            Galbenia.Windows.Controls.Hotkey hotkey8 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
            Galbenia.Windows.Controls.Hotkey hotkey9 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
            Galbenia.Windows.Controls.Hotkey hotkey10 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
            Galbenia.Windows.Controls.Hotkey hotkey11 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
            Galbenia.Windows.Controls.Hotkey hotkey12 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
            Galbenia.Windows.Controls.Hotkey hotkey13 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
            Galbenia.Windows.Controls.Hotkey hotkey14 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
            Galbenia.Windows.Controls.Hotkey hotkey15 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
            Galbenia.Windows.Controls.Hotkey hotkey16 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
            Galbenia.Windows.Controls.Hotkey hotkey17 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey17");
            Galbenia.Windows.Controls.Hotkey hotkey18 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey18");
            Galbenia.Windows.Controls.Hotkey hotkey19 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey19");
            Galbenia.Windows.Controls.Hotkey hotkey20 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey20");
            Galbenia.Windows.Controls.Hotkey hotkey21 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey21");
            Galbenia.Windows.Controls.XWSelectorColumn columnSerial = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn columnStockOut = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn columnStockIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn columnPtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn columnPtypeCode = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn columnItem = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.TextColumn columnUnit = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn4 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn5 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn6 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn7 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn8 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn numberColumn9 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWDynamicColumn columnCustom = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            IDeliveryBillAction action = (IDeliveryBillAction)this.Action;
            this.Change += new System.EventHandler(action.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            this.CaclPrice.Click += new System.EventHandler(action.doCaclPrice);
            this.StockQtyInTime.Click += new System.EventHandler(action.doStockInTimeQty);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.ImportBill.Click += new System.EventHandler(action.doImportBill);
            this.btnImport.Click += new System.EventHandler(action.doImport);
            this.PriceAdjust.Click += new System.EventHandler(action.doPriceAdjust);
            this.btnExplain.Click += new System.EventHandler(action.doBtnExplain);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.RefreshVirtualStock.Click += new System.EventHandler(action.RefreshVirtualStock);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.StockOut.Change += new System.EventHandler(action.doKtypeChangeNew);
            this.StockIn.Change += new System.EventHandler(action.doKtypeChangeNew);
            this.costSaleCheck.Change += new System.EventHandler(action.DoCostSaleChange);
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.warehouseoutday.Change += new System.EventHandler(action.doDataChange);
            hotkey1.Execute += new System.EventHandler(action.doSsFocus);
            hotkey2.Execute += new System.EventHandler(action.doPjtm);
            hotkey3.Execute += new System.EventHandler(action.doGridFocus);
            hotkey4.Execute += new System.EventHandler(action.doAuditBill);
            hotkey5.Execute += new System.EventHandler(action.doTmdh);
            hotkey6.Execute += new System.EventHandler(action.doPjtm);
            hotkey7.Execute += new System.EventHandler(action.doBdMl);
            hotkey8.Execute += new System.EventHandler(action.doJgck);
            hotkey9.Execute += new System.EventHandler(action.doXyed);
            hotkey10.Execute += new System.EventHandler(action.doJgtz);
            hotkey11.Execute += new System.EventHandler(action.doPjxq);
            hotkey12.Execute += new System.EventHandler(action.doTmhd);
            hotkey13.Execute += new System.EventHandler(action.doKcfb);
            hotkey14.Execute += new System.EventHandler(action.doTmdy);
            hotkey15.Execute += new System.EventHandler(action.doJjfx);
            hotkey16.Execute += new System.EventHandler(action.doXnkcxj);
            hotkey17.Execute += new System.EventHandler(action.doLsxsqk);
            hotkey18.Execute += new System.EventHandler(action.doLsbj);
            hotkey19.Execute += new System.EventHandler(action.doKlFocus);
            hotkey20.Execute += new System.EventHandler(action.doSelPrice);
            hotkey21.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedTwo);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            // The viewing of out serials exists for both the shortcut and the double click.
            columnSerial.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            columnSerial.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            columnSerial.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            columnStockOut.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStypeStockChange);
            columnStockIn.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridInStockChange);
            columnPtype.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            columnPtypeCode.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            columnItem.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            columnUnit.DoubleClick += new System.EventHandler(action.selectUnit);
            numberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            numberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            numberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMPriceChange);
            numberColumn3.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            numberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            numberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            numberColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            numberColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            numberColumn7.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doCostDisplayText);
            numberColumn8.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doCostDisplayText);
            numberColumn9.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
            columnCustom.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            this.printAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.printAction.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            this.printAction.InitReportStyle += new System.EventHandler<Galbenia.Windows.Controls.ReportInitStyleEventArgs>(action.DoInitReportStyle);
            this.printSerialAction.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            this.printSerialAction.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.LoadApplyBill.Click += new System.EventHandler(action.doLoadApplyBill);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(action.doInnerVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doInnerVaildata);
            this.btnQueryBill.Click += new System.EventHandler(action.doQueryBill);
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }
    }

    /// <summary>
    /// 配送退货单 (Stock/DeliveryBackBill.gaml): the same page as the delivery bill, opened by
    /// DeliveryBackBillAction.
    /// </summary>
    public class DeliveryBackBillForm : DeliveryBillForm
    {
    }
}
