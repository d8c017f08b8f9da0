namespace CarpaClient.OtherInOutBill
{
    public class OtherOutBillForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField BillType;

        internal Galbenia.Windows.Controls.HiddenField DefaultQty;

        internal Galbenia.Windows.Controls.HiddenField BillNumberId;

        internal Galbenia.Windows.Controls.HiddenField CheckIndex;

        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;

        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;

        internal Galbenia.Windows.Controls.HiddenField GridType;

        internal Galbenia.Windows.Controls.HiddenField PriceTrack;

        internal Galbenia.Windows.Controls.HiddenField DoubleUnit;

        internal Galbenia.Windows.Controls.HiddenField Costing;

        internal Galbenia.Windows.Controls.HiddenField IfMultiCode;

        internal Galbenia.Windows.Controls.HiddenField PrintOrder;

        internal Galbenia.Windows.Controls.HiddenField PrintDraft;

        internal Galbenia.Windows.Controls.HiddenField UserConfig;

        internal Galbenia.Windows.Controls.TextLabel Checke;

        internal Galbenia.Windows.Controls.TextLabel UpdateE;

        internal Galbenia.Windows.Controls.TextLabel Checker;

        internal Galbenia.Windows.Controls.TextLabel Tallyer;

        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;

        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;

        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;

        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;

        internal Galbenia.Windows.Controls.MenuItem modifyBill;

        internal Galbenia.Windows.Controls.MenuItem RedWord;

        internal Galbenia.Windows.Controls.MenuItem btnBillLog;

        internal Galbenia.Windows.Controls.MenuItem btnUpFile;

        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;

        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;

        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;

        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;

        internal Galbenia.Windows.Controls.MenuItem RefreashAccountQty;

        internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;

        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;

        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;

        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;

        internal Galbenia.Windows.Controls.DateEdit BillDate;

        internal Galbenia.Windows.Controls.TextEdit BillCode;

        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;

        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;

        internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;

        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal Galbenia.Windows.Controls.XWSelectorEdit Department;

        internal Galbenia.Windows.Controls.XWSelectorEdit Stock;

        internal Galbenia.Windows.Controls.DropDownEdit Currency;

        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;

        internal Galbenia.Windows.Controls.SelectorEdit OtherOperationSort;

        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;

        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;

        internal Galbenia.Windows.Controls.TextEdit entryCode;

        internal Galbenia.Windows.Controls.TextEdit linkAddr;

        internal Galbenia.Windows.Controls.TextEdit linkMan;

        internal Galbenia.Windows.Controls.TextEdit linkTel;

        internal Galbenia.Windows.Controls.CheckBox IsNeedTransport;

        internal Galbenia.Windows.Controls.DateLimitEdit warehouseoutday;

        internal Galbenia.Windows.Controls.VPanel pnlList;

        internal Galbenia.Windows.Controls.VPanel customPanel;

        internal CarpaClient.Controls.FXGrid Grid;

        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;

        internal Galbenia.Windows.Controls.Run SerialPanelRun;

        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;

        internal Galbenia.Windows.Controls.TextEdit QueryFilter;

        internal Galbenia.Windows.Controls.Button QueryPtype;

        internal Galbenia.Windows.Controls.Button auditBill;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction acReport;

        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;

        internal Galbenia.Windows.Controls.Button auditBillProcess;

        internal Galbenia.Windows.Controls.Button LoadAuditBill;

        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;

        internal Galbenia.Windows.Controls.Button LoadDraft;

        internal Galbenia.Windows.Controls.Button VaildataDraft;

        internal Galbenia.Windows.Controls.Button VaildataSave;

        internal Galbenia.Windows.Controls.Button btnQueryAtype;

        internal Galbenia.Windows.Controls.CloseButton btnClose;

        protected override void InitializeAction()
        {
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = this.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.GridType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = this.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = this.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = this.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = this.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            Galbenia.Windows.Controls.Hotkey __hotkey1 = this.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.StockQtyInTime = this.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreashAccountQty = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreashAccountQty");
            this.RefreshVirtualStock = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = this.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = this.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Btype = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Denominated = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Currency = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.OtherOperationSort = this.GetControl<Galbenia.Windows.Controls.SelectorEdit>("OtherOperationSort");
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.linkAddr = this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkAddr");
            this.linkMan = this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkMan");
            this.linkTel = this.GetControl<Galbenia.Windows.Controls.TextEdit>("linkTel");
            this.IsNeedTransport = this.GetControl<Galbenia.Windows.Controls.CheckBox>("IsNeedTransport");
            this.warehouseoutday = this.GetControl<Galbenia.Windows.Controls.DateLimitEdit>("warehouseoutday");
            this.pnlList = this.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn __卍Grid卍xWSelectorColumn6 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn __卍Grid卍dateColumn2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.TextColumn __卍Grid卍textColumn1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn5 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn6 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWDynamicColumn __卍Grid卍xWDynamicColumn1 = this.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            Galbenia.Windows.Controls.ReportAction __reportAction1 = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            CarpaClient.OtherInOutBill.OtherOutBillAction action = ((CarpaClient.OtherInOutBill.OtherOutBillAction)(this.Action));
            this.Change += new System.EventHandler(action.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            __hotkey1.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            this.StockQtyInTime.Click += new System.EventHandler(action.doStockQtyInTime);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(action.doSendMessage);
            this.RefreashAccountQty.Click += new System.EventHandler(action.DoRefreashAccountQty);
            this.RefreshVirtualStock.Click += new System.EventHandler(action.RefreshVirtualStock);
            this.DeleteIsQtyZero.Click += new System.EventHandler(action.DoDeleteIsQtyZero);
            this.BillDate.Change += new System.EventHandler(action.doDataChange);
            this.BillCode.Change += new System.EventHandler(action.doDataChange);
            this.Subsite.Change += new System.EventHandler(action.doStypeChange);
            this.Btype.Change += new System.EventHandler(action.doBtypeChange);
            this.Employee.Change += new System.EventHandler(action.doEtypeChange);
            this.Department.Change += new System.EventHandler(action.doDataChange);
            this.Stock.Change += new System.EventHandler(action.doKtypeChange);
            this.Currency.Change += new System.EventHandler(action.CurrencyChange);
            this.OtherOperationSort.ButtonClick += new System.EventHandler(action.doSelectOperationSort);
            this.Explain.Change += new System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComEnterPress);
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.warehouseoutday.Change += new System.EventHandler(action.doDataChange);
            this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.Grid.Change += new System.EventHandler(action.doGridChange);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChanged);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            __卍Grid卍xWSelectorColumn1.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            __卍Grid卍xWSelectorColumn1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            __卍Grid卍xWSelectorColumn1.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            __卍Grid卍xWSelectorColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.Dochange);
            __卍Grid卍xWSelectorColumn1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.DoSerialselected);
            __卍Grid卍xWSelectorColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            __卍Grid卍xWSelectorColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCargoInfoChange);
            __卍Grid卍xWSelectorColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            __卍Grid卍xWSelectorColumn6.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            __卍Grid卍dateColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doProduceDateInfoChange);
            __卍Grid卍dateColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            __卍Grid卍textColumn1.DoubleClick += new System.EventHandler(action.selectUnit);
            __卍Grid卍xWNumberColumn1.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            __卍Grid卍xWNumberColumn2.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            __卍Grid卍xWNumberColumn4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            __卍Grid卍xWNumberColumn5.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWNumberColumn6.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doNoCostDisplayText);
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += new Galbenia.Windows.Controls.NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(action.doMultQueryPtype);
            this.auditBill.Click += new System.EventHandler(action.DoChechBill);
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            __reportAction1.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            __reportAction1.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.auditBillProcess.Click += new System.EventHandler(action.DoChechBillProcess);
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
        }
    }
}
