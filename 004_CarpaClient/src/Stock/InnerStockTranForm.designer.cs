using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
	public class InnerStockTranForm : Galbenia.Windows.Controls.Form
	{
#pragma warning disable 169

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

        internal Galbenia.Windows.Controls.HiddenField UseCostPrice;

        internal Galbenia.Windows.Controls.TextLabel Checke;

        internal Galbenia.Windows.Controls.TextLabel UpdateE;

        internal Galbenia.Windows.Controls.TextLabel Checker;

        internal Galbenia.Windows.Controls.TextLabel Tallyer;

        internal Galbenia.Windows.Controls.Label VipCardNote;

        internal Galbenia.Windows.Controls.DropDownEdit PriceType;

        internal Galbenia.Windows.Controls.Button CaclPrice;

        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;

        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;

        internal Galbenia.Windows.Controls.MenuItem StockQtyInTime;

        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;

        internal Galbenia.Windows.Controls.MenuItem modifyBill;

        internal Galbenia.Windows.Controls.MenuItem RedWord;

        internal Galbenia.Windows.Controls.MenuItem ImportBill;

        internal Galbenia.Windows.Controls.MenuItem btnExplain;

        internal Galbenia.Windows.Controls.MenuItem btnBillLog;

        internal Galbenia.Windows.Controls.MenuItem btnUpFile;

        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;

        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;

        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;

        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;

        internal Galbenia.Windows.Controls.MenuItem RefreshVirtualStock;

        internal Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;

        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;

        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;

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

        internal Galbenia.Windows.Controls.VPanel pnlList;

        internal Galbenia.Windows.Controls.VPanel customPanel;

        internal CarpaClient.Controls.FXGrid Grid;

        internal Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;

        internal Galbenia.Windows.Controls.Run SerialPanelRun;

        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;

        internal Galbenia.Windows.Controls.TextEdit QueryFilter;

        internal Galbenia.Windows.Controls.Button QueryPtype;

        internal Galbenia.Windows.Controls.Button auditBill;

        internal Galbenia.Windows.Controls.Button auditBillProcess;

        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction printAction;

        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;

        internal Galbenia.Windows.Controls.ReportAction printSerialAction;

        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;

        internal Galbenia.Windows.Controls.Button LoadAuditBill;

        internal Galbenia.Windows.Controls.Button LoadDraft;

        internal Galbenia.Windows.Controls.Button VaildataDraft;

        internal Galbenia.Windows.Controls.Button VaildataSave;

        internal Galbenia.Windows.Controls.Button btnQueryAtype;

        internal Galbenia.Windows.Controls.CloseButton btnClose;
#pragma warning restore 169

        /// <summary>
        /// 自动生成的初始化方法
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.DoubleUnit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.IfMultiCode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.UseCostPrice = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UseCostPrice");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = base.GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            this.PriceType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("PriceType");
            this.CaclPrice = base.GetControl<Galbenia.Windows.Controls.Button>("CaclPrice");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.StockQtyInTime = base.GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.ImportBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ImportBill");
            this.btnExplain = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnExplain");
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.RefreshVirtualStock = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RefreshVirtualStock");
            this.DeleteIsQtyZero = base.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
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
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            Galbenia.Windows.Controls.Hotkey hotkeyssFocus = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey hotkeyDoPjtm = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            Galbenia.Windows.Controls.Hotkey hotkeyGridFocus = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey3");
            Galbenia.Windows.Controls.Hotkey hotkeyDoAuditBill = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey4");
            Galbenia.Windows.Controls.Hotkey hotkeyTmdh = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey5");
            Galbenia.Windows.Controls.Hotkey hotkeyDoPjtm1 = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey6");
            Galbenia.Windows.Controls.Hotkey hotkeyBdml = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey7");
            Galbenia.Windows.Controls.Hotkey hotkeyJgck = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey8");
            Galbenia.Windows.Controls.Hotkey hotkeyxyed = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey9");
            Galbenia.Windows.Controls.Hotkey hotkeyjgtz = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey10");
            Galbenia.Windows.Controls.Hotkey hotkeyPjxq = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey11");
            Galbenia.Windows.Controls.Hotkey hotkeyTmhd = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey12");
            Galbenia.Windows.Controls.Hotkey hotkeyKcfb = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey13");
            Galbenia.Windows.Controls.Hotkey hotkeyTmdy = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey14");
            Galbenia.Windows.Controls.Hotkey hotkeyJjfx = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey15");
            Galbenia.Windows.Controls.Hotkey hotkeyXnkcxj = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey16");
            Galbenia.Windows.Controls.Hotkey hotkeyLsxsqk = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey17");
            Galbenia.Windows.Controls.Hotkey hotkeyLsbj = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey18");
            Galbenia.Windows.Controls.Hotkey hotkeyDoKlFocus = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey19");
            Galbenia.Windows.Controls.Hotkey hotkeyDoSelPrice = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey20");
            Galbenia.Windows.Controls.Hotkey hotkeyDoSelectGoodsNumber = base.GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey21");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            Galbenia.Windows.Controls.XWSelectorColumn columnWHIn = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn warehouseStockin = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn column2PtypeCode = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeID = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeUnitId = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeOutlet = base.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            Galbenia.Windows.Controls.TextColumn column4PUnitName = base.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column5MQty = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn column6BaseQty = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn column7Qty = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn column8UnitRate = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            Galbenia.Windows.Controls.XWNumberColumn column6Price = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn5");
            Galbenia.Windows.Controls.XWNumberColumn column6Cost = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn6");
            Galbenia.Windows.Controls.XWNumberColumn column6Total = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn7");
            Galbenia.Windows.Controls.XWNumberColumn column7NPrice = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn8");
            Galbenia.Windows.Controls.XWNumberColumn column7NCost = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn9");
            Galbenia.Windows.Controls.XWDynamicColumn columnCustom = base.GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            this.SerialPanel = base.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = base.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.printAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printAction");
            this.SerialPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            this.printSerialAction = base.GetControl<Galbenia.Windows.Controls.ReportAction>("printSerialAction");
            this.SerialPrintNum = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            InnerStockTranAction action = ((InnerStockTranAction)(this.Action));
            this.Change += new System.EventHandler(action.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            this.CaclPrice.Click += new System.EventHandler(action.doCaclPrice);
            this.StockQtyInTime.Click += new System.EventHandler(action.doStockInTimeQty);
            this.ShowHeadDetail.Click += new System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(action.doModiBill);
            this.RedWord.Click += new System.EventHandler(action.doRedWord);
            this.ImportBill.Click += new System.EventHandler(action.doImportBill);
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
            hotkeyssFocus.Execute += new System.EventHandler(action.doSsFocus);
            hotkeyDoPjtm.Execute += new System.EventHandler(action.doPjtm);
            hotkeyGridFocus.Execute += new System.EventHandler(action.doGridFocus);
            hotkeyDoAuditBill.Execute += new System.EventHandler(action.doAuditBill);
            hotkeyTmdh.Execute += new System.EventHandler(action.doTmdh);
            hotkeyDoPjtm1.Execute += new System.EventHandler(action.doPjtm);
            hotkeyBdml.Execute += new System.EventHandler(action.doBdMl);
            hotkeyJgck.Execute += new System.EventHandler(action.doJgck);
            hotkeyxyed.Execute += new System.EventHandler(action.doXyed);
            hotkeyjgtz.Execute += new System.EventHandler(action.doJgtz);
            hotkeyPjxq.Execute += new System.EventHandler(action.doPjxq);
            hotkeyTmhd.Execute += new System.EventHandler(action.doTmhd);
            hotkeyKcfb.Execute += new System.EventHandler(action.doKcfb);
            hotkeyTmdy.Execute += new System.EventHandler(action.doTmdy);
            hotkeyJjfx.Execute += new System.EventHandler(action.doJjfx);
            hotkeyXnkcxj.Execute += new System.EventHandler(action.doXnkcxj);
            hotkeyLsxsqk.Execute += new System.EventHandler(action.doLsxsqk);
            hotkeyLsbj.Execute += new System.EventHandler(action.doLsbj);
            hotkeyDoKlFocus.Execute += new System.EventHandler(action.doKlFocus);
            hotkeyDoSelPrice.Execute += new System.EventHandler(action.doSelPrice);
            hotkeyDoSelectGoodsNumber.Execute += new System.EventHandler(action.doSelectGoodsNumber);
            this.Grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(action.doSelectionBeforeChangedTwo);
            this.Grid.Change += new System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(action.doLoadSerial);
            columnWHIn.ShortcutPress += new System.EventHandler<Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            columnWHIn.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            columnWHIn.DoubleClick += new System.EventHandler<Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            warehouseStockin.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStypeStockChange);
            column2PtypeCode.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridInStockChange);
            ptypeID.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            ptypeUnitId.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            ptypeOutlet.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            column4PUnitName.DoubleClick += new System.EventHandler(action.selectUnit);
            column5MQty.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            column5MQty.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            column6BaseQty.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMPriceChange);
            column7Qty.DoubleClick += new System.EventHandler(action.doQtyDblClick);
            column7Qty.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            column8UnitRate.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPriceChange);
            column6Price.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            column6Cost.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            column6Total.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doCostDisplayText);
            column7NPrice.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doCostDisplayText);
            column7NCost.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTotalChange);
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
            this.LoadAuditBill.Click += new System.EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(action.doInnerVaildata);
            this.VaildataSave.Click += new System.EventHandler(action.doInnerVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(action.doQueryAuditAtype);
		}

        public InnerStockTranForm()
        {
        }

	}
}
