namespace CarpaClient.Stock
{

    /// <summary>
    /// 出库管理窗体
    /// </summary>
    public class StockExmportForm : global::Galbenia.Windows.Controls.Form
    {
        internal global::Galbenia.Windows.Controls.HiddenField BillType;

        internal global::Galbenia.Windows.Controls.HiddenField BillNumberId;

        internal global::Galbenia.Windows.Controls.HiddenField UserConfig;

        internal global::Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;

        internal global::Galbenia.Windows.Controls.TextLabel Checke;

        internal global::Galbenia.Windows.Controls.TextLabel UpdateE;
    
        internal global::Galbenia.Windows.Controls.TextLabel Checker;
    
        internal global::Galbenia.Windows.Controls.XWMenuButton BillAssistant;
    
        internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;
    
        internal global::Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
    
        internal global::Galbenia.Windows.Controls.MenuItem modifyBill;
    
        internal global::Galbenia.Windows.Controls.MenuItem RedWord;
    
        internal global::Galbenia.Windows.Controls.MenuItem btnBillLog;
    
        internal global::Galbenia.Windows.Controls.MenuItem btnUpFile;
    
        internal global::Galbenia.Windows.Controls.MenuItem btnPrintRecord;
    
        internal global::Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
    
        internal global::Galbenia.Windows.Controls.MenuItem btnBillCustom;
    
        internal global::Galbenia.Windows.Controls.MenuItem btnSendMessage;
    
        internal global::Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
    
        internal global::Galbenia.Windows.Controls.DateEdit BillDate;
    
        internal global::Galbenia.Windows.Controls.TextEdit BillCode;
    
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Subsite;
    
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ExportName;
    
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;

        internal global::Galbenia.Windows.Controls.XWSelectorEdit Stock;
    
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Department;
    
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Explain;
    
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Comment;
    
        internal global::Galbenia.Windows.Controls.TextEdit entryCode;
    
        internal global::Galbenia.Windows.Controls.VPanel customPanel;

        internal global::CarpaClient.Controls.FXGrid Grid;
    
        internal global::Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
    
        internal global::Galbenia.Windows.Controls.Run SerialPanelRun;
    
        internal global::Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
    
        internal global::Galbenia.Windows.Controls.TextEdit QueryFilter;
    
        internal global::Galbenia.Windows.Controls.Button QueryPtype;

        internal global::Galbenia.Windows.Controls.Button auditBill;

        internal global::Galbenia.Windows.Controls.Button auditBillProcess;

        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
    
        internal global::Galbenia.Windows.Controls.ReportAction acReport;
    
        internal global::Galbenia.Windows.Controls.XWPrintButton SerialPrint;
    
        internal global::Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
    
        internal global::Galbenia.Windows.Controls.Button LoadAuditBill;

        internal global::Galbenia.Windows.Controls.Button SearchBill;

        internal global::Galbenia.Windows.Controls.Button LoadDraft;

        internal global::Galbenia.Windows.Controls.Button VaildataDraft;

        internal global::Galbenia.Windows.Controls.Button VaildataSave;
    
        internal global::Galbenia.Windows.Controls.Button btnQueryBill;

        internal global::Galbenia.Windows.Controls.CloseButton btnClose;
    
        /// <summary> 
        /// This method is required to works action. Do not Change it the contents with the code editor.
        /// </summary> 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.BillType = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.UserConfig = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.hdnGridReadOnly = this.GetControl<global::Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.Checke = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("Checker");
            this.BillAssistant = this.GetControl<global::Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<global::Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowHeadDetail = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<global::Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            this.BillDate = this.GetControl<global::Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.ExportName = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("ExportName");
            this.Employee = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Stock = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Department = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Explain = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.entryCode = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.customPanel = this.GetControl<global::Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = this.GetControl<global::CarpaClient.Controls.FXGrid>("Grid");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn1 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn2 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn3 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn4 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn5 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            global::Galbenia.Windows.Controls.DateColumn dateColumn1 = this.GetControl<global::Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            global::Galbenia.Windows.Controls.XWSelectorColumn xWSelectorColumn6 = this.GetControl<global::Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn6");
            global::Galbenia.Windows.Controls.TextColumn textColumn1 = this.GetControl<global::Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn1 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn2 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn3 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            global::Galbenia.Windows.Controls.XWNumberColumn xWNumberColumn4 = this.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            this.SerialPanel = this.GetControl<global::Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<global::Galbenia.Windows.Controls.Run>("SerialPanelRun");
            this.UserCodeOrFullName = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<global::Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<global::Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = this.GetControl<global::Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = this.GetControl<global::Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<global::Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = this.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            global::Galbenia.Windows.Controls.ReportAction reportAction1 = this.GetControl<global::Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.SerialPrintNum = this.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<global::Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.SearchBill = this.GetControl<global::Galbenia.Windows.Controls.Button>("SearchBill");
            this.LoadDraft = this.GetControl<global::Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<global::Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryBill = this.GetControl<global::Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.btnClose = this.GetControl<global::Galbenia.Windows.Controls.CloseButton>("btnClose");
            global::CarpaClient.Stock.StockExmportAction action = (global::CarpaClient.Stock.StockExmportAction)this.Action;
            this.ShowHeadDetail.Click += new global::System.EventHandler(action.doShowHeadDetail);
            this.modifyBill.Click += new global::System.EventHandler(action.doModiBill);
            this.RedWord.Click += new global::System.EventHandler(action.doRedWord);
            this.btnBillLog.Click += new global::System.EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new global::System.EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new global::System.EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new global::System.EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new global::System.EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new global::System.EventHandler(action.doSendMessage);
            this.DeleteIsQtyZero.Click += new global::System.EventHandler(action.DoDeleteIsQtyZero);
            this.BillDate.Change += new global::System.EventHandler(action.doDataChange);
            this.BillCode.Change += new global::System.EventHandler(action.doDataChange);
            this.Subsite.Change += new global::System.EventHandler(action.doStypeChange);
            this.ExportName.Change += new global::System.EventHandler(action.DoImportChange);
            this.Employee.Change += new global::System.EventHandler(action.doEtypeChange);
            this.Stock.Change += new global::System.EventHandler(action.doKtypeChange);
            this.Department.Change += new global::System.EventHandler(action.doDataChange);
            this.Explain.Change += new global::System.EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new global::System.EventHandler(action.doExpDataChange);
            this.Comment.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(action.doExpEnterPress);
            this.entryCode.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(action.DoEntryCodeEnter);
            this.Grid.NewRecord += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(action.doNewRecord);
            this.Grid.CellBeginEdit += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            this.Grid.RowDoubleClick += new global::System.EventHandler(action.doDisplayRowSerial);
            this.Grid.SelectionBeforeChanged += new global::System.EventHandler(action.doSelectionBeforeChanged);
            this.Grid.CellRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.doCellRendering);
            this.Grid.Change += new global::System.EventHandler(action.doDataChange);
            this.Grid.SelectionChanged += new global::System.EventHandler(action.doLoadSerial);
            this.Grid.RowDeleted += new global::System.EventHandler(action.DoRowDeleted);
            xWSelectorColumn1.ShortcutPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.SelectorShortcutPressEventArgs>(action.doViewOutSerial);
            xWSelectorColumn1.GetDisplayText += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(action.doGetSNDisplayText);
            xWSelectorColumn1.DoubleClick += new global::System.EventHandler<global::Galbenia.Windows.Controls.SelectorDoubleClickEventArgs>(action.doViewOutSerial);
            xWSelectorColumn2.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGridStockChange);
            xWSelectorColumn3.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            xWSelectorColumn4.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doPtypeChange);
            xWSelectorColumn5.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doItemChange);
            dateColumn1.LostFocus += new global::System.EventHandler(action.doProduceDateOrValidDateEnter);
            dateColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doValidDateChange);
            xWSelectorColumn6.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doGoodsNumberChange);
            textColumn1.DoubleClick += new global::System.EventHandler(action.selectUnit);
            xWNumberColumn1.DoubleClick += new global::System.EventHandler(action.doQtyDblClick);
            xWNumberColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doMQtyChange);
            xWNumberColumn2.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doQtyChange);
            xWNumberColumn3.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doUnitRateChange);
            xWNumberColumn4.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doNQtyChange);
            this.QueryFilter.EnterPress += new global::System.EventHandler<global::Galbenia.Windows.Controls.EnterPressEventArgs>(action.doMultQueryPtype);
            this.QueryPtype.Click += new global::System.EventHandler(action.doMultQueryPtype);
            this.auditBill.Click += new global::System.EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new global::System.EventHandler(action.DoChechBillProcess);
            this.acReport.GetMasterData += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            this.acReport.InitDetailList += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            reportAction1.GetMasterData += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.doGetSerialReportMasterData);
            reportAction1.InitDetailList += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(action.doInitSerialReportDetailList);
            this.LoadAuditBill.Click += new global::System.EventHandler(action.doLoadAuditBill);
            this.SearchBill.Click += new global::System.EventHandler(action.SearchSbill);
            this.LoadDraft.Click += new global::System.EventHandler(action.doLoadDraft);
            this.VaildataDraft.Click += new global::System.EventHandler(action.doVaildata);
            this.VaildataSave.Click += new global::System.EventHandler(action.doVaildata);
            this.btnQueryBill.Click += new global::System.EventHandler(action.doQueryBill);
        }
    }
}
