/*
 * Binds the stock import bill editor to StockImportAction. InitializeAction first looks up every
 * control by name, storing most in internal fields but keeping the thirteen grid columns and one
 * report action in locals. It then casts the form's Action and subscribes its methods to header
 * edits, popup menu items, grid and column events, two report actions and the toolbar buttons. All
 * handlers run on that one action instance, so they share its state. Several handlers are attached
 * to more than one control, and learn which one fired only from the sender and event args.
 */
namespace CarpaClient.Stock
{
    
    
    /// <summary>
    /// StockImportForm
    /// </summary>
    public class StockImportForm : global::Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// BillType
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField BillType;
        
        /// <summary>
        /// BillNumberId
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        /// <summary>
        /// UserConfig
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField UserConfig;
        
        /// <summary>
        /// hdnGridReadOnly
        /// </summary>
        internal global::Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        /// <summary>
        /// Checke
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel Checke;
        
        /// <summary>
        /// UpdateE
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel UpdateE;
        
        /// <summary>
        /// Checker
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextLabel Checker;
        
        /// <summary>
        /// BillAssistant
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        
        /// <summary>
        /// pmDropDown
        /// </summary>
        internal global::Galbenia.Windows.Controls.PopupMenu pmDropDown;
        
        /// <summary>
        /// ShowHeadDetail
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        
        /// <summary>
        /// modifyBill
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem modifyBill;
        
        /// <summary>
        /// RedWord
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem RedWord;
        
        /// <summary>
        /// btnBillLog
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem btnBillLog;
        
        /// <summary>
        /// btnUpFile
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem btnUpFile;
        
        /// <summary>
        /// btnPrintRecord
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        
        /// <summary>
        /// btnAddPrintCount
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        
        /// <summary>
        /// btnBillCustom
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem btnBillCustom;
        
        /// <summary>
        /// btnSendMessage
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem btnSendMessage;
        
        /// <summary>
        /// DeleteIsQtyZero
        /// </summary>
        internal global::Galbenia.Windows.Controls.MenuItem DeleteIsQtyZero;
        
        /// <summary>
        /// BillDate
        /// </summary>
        internal global::Galbenia.Windows.Controls.DateEdit BillDate;
        
        /// <summary>
        /// BillCode
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit BillCode;
        
        /// <summary>
        /// Subsite
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        /// <summary>
        /// ImportName
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit ImportName;
        
        /// <summary>
        /// Employee
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        /// <summary>
        /// Stock
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Stock;
        
        /// <summary>
        /// Department
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        /// <summary>
        /// Explain
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        /// <summary>
        /// Comment
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// entryCode
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit entryCode;
        
        /// <summary>
        /// customPanel
        /// </summary>
        internal global::Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// Grid
        /// </summary>
        internal global::CarpaClient.Controls.FXGrid Grid;
        
        /// <summary>
        /// SerialPanel
        /// </summary>
        internal global::Galbenia.Windows.Controls.ExpandablePageControl SerialPanel;
        
        /// <summary>
        /// SerialPanelRun
        /// </summary>
        internal global::Galbenia.Windows.Controls.Run SerialPanelRun;
        
        /// <summary>
        /// UserCodeOrFullName
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        /// <summary>
        /// QueryFilter
        /// </summary>
        internal global::Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        /// <summary>
        /// QueryPtype
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button QueryPtype;
        
        /// <summary>
        /// auditBill
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button auditBill;
        
        /// <summary>
        /// auditBillProcess
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button auditBillProcess;
        
        /// <summary>
        /// btnPrint
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
        
        /// <summary>
        /// acReport
        /// </summary>
        internal global::Galbenia.Windows.Controls.ReportAction acReport;
        
        /// <summary>
        /// SerialPrint
        /// </summary>
        internal global::Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        
        /// <summary>
        /// SerialPrintNum
        /// </summary>
        internal global::Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        
        /// <summary>
        /// LoadAuditBill
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button LoadAuditBill;
        
        /// <summary>
        /// SearchBill
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button SearchBill;
        
        /// <summary>
        /// LoadDraft
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button LoadDraft;
        
        /// <summary>
        /// VaildataDraft
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button VaildataDraft;
        
        /// <summary>
        /// VaildataSave
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button VaildataSave;
        
        /// <summary>
        /// btnQueryBill
        /// </summary>
        internal global::Galbenia.Windows.Controls.Button btnQueryBill;
        
        /// <summary>
        /// btnClose
        /// </summary>
        internal global::Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method. It runs in two phases: all
        /// lookups, then all subscriptions. Each subscription dereferences a field or local filled
        /// in the first phase, so a subscription moved above its lookup meets null and throws
        /// NullReferenceException.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() 
        {
            // Four hidden fields and three text labels get no handler here; they are reachable
            // only through these internal fields.
            this.BillType = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.UserConfig = this.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.hdnGridReadOnly = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.Checke = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.UpdateE = this.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Checker = this.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            // BillAssistant and pmDropDown themselves get no handler; the clickable entries are
            // the MenuItem fields that follow, each wired to its own action method below.
            this.BillAssistant = this.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = this.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.ShowHeadDetail = this.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            this.modifyBill = this.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.btnBillLog = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            this.btnUpFile = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            this.btnPrintRecord = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            this.btnAddPrintCount = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            this.btnBillCustom = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            this.btnSendMessage = this.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            this.DeleteIsQtyZero = this.GetControl<Galbenia.Windows.Controls.MenuItem>("DeleteIsQtyZero");
            // Header editors: BillDate, BillCode and Department all report changes to the shared
            // doDataChange, while Subsite, ImportName, Employee and Stock each have their own
            // change handler.
            this.BillDate = this.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Subsite = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.ImportName = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ImportName");
            this.Employee = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Stock = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stock");
            this.Department = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            // Explain and Comment share both their Change and EnterPress handlers, so those
            // handlers act the same for either field unless they check the sender.
            this.Explain = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            // Through this wiring only an Enter press in entryCode reaches the action; plain edits
            // to it raise no handler.
            this.entryCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            this.customPanel = this.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // Grid is the CarpaClient FXGrid, not a Galbenia grid; it raises the new-record,
            // cell-edit, selection, change and delete events wired below.
            this.Grid = this.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The thirteen column objects are kept in locals because they are needed only to
            // attach handlers. Each key names the Grid control and the column, and here a column's
            // role shows only in which handler it gets.
            Galbenia.Windows.Controls.XWSelectorColumn colSelector1 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn colSelector2 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn colSelector3 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWSelectorColumn colSelector4 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn4");
            Galbenia.Windows.Controls.XWSelectorColumn colSelector5 = this.GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn5");
            Galbenia.Windows.Controls.DateColumn colDate1 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn1");
            Galbenia.Windows.Controls.DateColumn colDate2 = this.GetControl<Galbenia.Windows.Controls.DateColumn>("__卍Grid卍dateColumn2");
            Galbenia.Windows.Controls.TextColumn colText1 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn1");
            Galbenia.Windows.Controls.TextColumn colText2 = this.GetControl<Galbenia.Windows.Controls.TextColumn>("__卍Grid卍textColumn2");
            Galbenia.Windows.Controls.XWNumberColumn colNumber1 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn colNumber2 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn colNumber3 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWNumberColumn colNumber4 = this.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn4");
            // SerialPanel and SerialPanelRun get no handler here and are reachable only through
            // these fields.
            this.SerialPanel = this.GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            this.SerialPanelRun = this.GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            // UserCodeOrFullName has no handler; QueryFilter and QueryPtype together form two
            // entry points into doMultQueryPtype.
            this.UserCodeOrFullName = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = this.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = this.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = this.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            // Two report actions are looked up: acReport as a field, and __reportAction1 only as
            // the local serialReport. Each gets its own pair of GetMasterData and InitDetailList
            // handlers below, so the two reports are filled by separate methods.
            this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.acReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.SerialPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // serialReport is kept in a local, so after this method its handlers stay attached but
            // the report can't be reached through the form.
            Galbenia.Windows.Controls.ReportAction serialReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            // SerialPrint and SerialPrintNum get no handler here; they are reachable only through
            // their fields.
            this.SerialPrintNum = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            this.LoadAuditBill = this.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.SearchBill = this.GetControl<Galbenia.Windows.Controls.Button>("SearchBill");
            this.LoadDraft = this.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = this.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryBill = this.GetControl<Galbenia.Windows.Controls.Button>("btnQueryBill");
            this.btnClose = this.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast throws InvalidCastException if Action is not a StockImportAction. It comes
            // after all lookups, so the fields are already set when it fails.
            global::CarpaClient.Stock.StockImportAction rootAction = ((global::CarpaClient.Stock.StockImportAction)(this.Action));
            // Each popup menu item is wired to a distinct handler, so adding a menu entry needs
            // both a lookup above and a subscription here.
            this.ShowHeadDetail.Click += new System.EventHandler(rootAction.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(rootAction.doModiBill);
            this.RedWord.Click += new System.EventHandler(rootAction.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(rootAction.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(rootAction.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(rootAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(rootAction.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(rootAction.doBillCustom);
            this.btnSendMessage.Click += new System.EventHandler(rootAction.doSendMessage);
            this.DeleteIsQtyZero.Click += new System.EventHandler(rootAction.DoDeleteIsQtyZero);
            // doDataChange is shared by BillDate, BillCode, Department and the grid's own Change
            // event.
            this.BillDate.Change += new System.EventHandler(rootAction.doDataChange);
            this.BillCode.Change += new System.EventHandler(rootAction.doDataChange);
            // Subsite's change goes to doStypeChange, Employee's to doEtypeChange and Stock's to
            // doKtypeChange. The handler names do not follow the control names, so check the
            // pairing here before editing either side.
            this.Subsite.Change += new System.EventHandler(rootAction.doStypeChange);
            this.ImportName.Change += new System.EventHandler(rootAction.DoImportChange);
            this.Employee.Change += new System.EventHandler(rootAction.doEtypeChange);
            this.Stock.Change += new System.EventHandler(rootAction.doKtypeChange);
            this.Department.Change += new System.EventHandler(rootAction.doDataChange);
            this.Explain.Change += new System.EventHandler(rootAction.doExpDataChange);
            // EnterPress uses the generic EventHandler with EnterPressEventArgs, unlike the plain
            // EventHandler used for Change.
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(rootAction.doExpEnterPress);
            // Comment repeats Explain's two subscriptions exactly.
            this.Comment.Change += new System.EventHandler(rootAction.doExpDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(rootAction.doExpEnterPress);
            // DoEntryCodeEnter is the only handler entryCode has.
            this.entryCode.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(rootAction.DoEntryCodeEnter);
            // Grid-level events: NewRecord and CellBeginEdit carry their own event-args types,
            // while the rest use plain EventHandler.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(rootAction.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(rootAction.doGridCellBeginEdit);
            // RowDoubleClick goes to doDisplayRowSerial and SelectionChanged to doLoadSerial, so
            // both a double-click and a selection change lead into the serial handlers.
            this.Grid.RowDoubleClick += new System.EventHandler(rootAction.doDisplayRowSerial);
            // doSelectionBeforeChanged and doLoadSerial are attached to separate events named for
            // before and after a selection change; which one fires first is up to FXGrid.
            this.Grid.SelectionBeforeChanged += new System.EventHandler(rootAction.doSelectionBeforeChanged);
            // Grid.Change feeds the same doDataChange as the header fields, so header edits and
            // grid edits share one handler.
            this.Grid.Change += new System.EventHandler(rootAction.doDataChange);
            this.Grid.SelectionChanged += new System.EventHandler(rootAction.doLoadSerial);
            // RowDeleted goes to DoRowDeleted; the DeleteIsQtyZero menu item is a separate path,
            // into DoDeleteIsQtyZero.
            this.Grid.RowDeleted += new System.EventHandler(rootAction.DoRowDeleted);
            // The first selector column subscribes to GetDisplayText, not Change: its handler
            // supplies the text the cell shows rather than reacting to an edit.
            colSelector1.GetDisplayText += new System.EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(rootAction.doGetSNDisplayText);
            // colSelector2 goes to doGridStockChange, which is distinct from the header Stock
            // field's doKtypeChange.
            colSelector2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doGridStockChange);
            // colSelector3 and colSelector4 share doPtypeChange, so that handler must tell them
            // apart through the sender or the event args if it treats them differently.
            colSelector3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doPtypeChange);
            colSelector4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doPtypeChange);
            // colSelector5 has a handler of its own, doItemChange, not shared with the other
            // selector columns.
            colSelector5.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doItemChange);
            // Both date columns share doProduceDateOrValidDateEnter for LostFocus, yet colDate1's
            // Change goes to doProduceDateInfoChange and colDate2's to doValidDateChange.
            colDate1.LostFocus += new System.EventHandler(rootAction.doProduceDateOrValidDateEnter);
            colDate1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doProduceDateInfoChange);
            colDate2.LostFocus += new System.EventHandler(rootAction.doProduceDateOrValidDateEnter);
            colDate2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doValidDateChange);
            // colText1 reports value changes; colText2 reports only DoubleClick, to selectUnit.
            colText1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doGoodsNumberChange);
            colText2.DoubleClick += new System.EventHandler(rootAction.selectUnit);
            // The four number columns each have their own change handler: doMQtyChange,
            // doQtyChange, doUnitRateChange and doNQtyChange, for columns 1 to 4 in that order.
            // Swapping two of these lookups would swap which edit runs which handler.
            colNumber1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doMQtyChange);
            colNumber2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doQtyChange);
            colNumber3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doUnitRateChange);
            colNumber4.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(rootAction.doNQtyChange);
            // QueryFilter's EnterPress and QueryPtype's Click share doMultQueryPtype. Because the
            // same method converts to both EventHandler<EnterPressEventArgs> and EventHandler, its
            // second parameter must be EventArgs or a base type of it, so it gets no typed access
            // to the Enter-press details.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(rootAction.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(rootAction.doMultQueryPtype);
            // auditBill and auditBillProcess map to DoChechBill and DoChechBillProcess
            // respectively.
            this.auditBill.Click += new System.EventHandler(rootAction.DoChechBill);
            this.auditBillProcess.Click += new System.EventHandler(rootAction.DoChechBillProcess);
            // acReport and serialReport each call into the action twice, once for master data and
            // once to set up the detail list, using separate methods for each report.
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(rootAction.doGetReportMasterData);
            this.acReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(rootAction.doInitReportDetailList);
            serialReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(rootAction.doGetSerialReportMasterData);
            serialReport.InitDetailList += new System.EventHandler<Galbenia.Windows.Controls.ReportInitDetailListEventArgs>(rootAction.doInitSerialReportDetailList);
            // The remaining toolbar buttons each get one handler, except VaildataDraft and
            // VaildataSave. Those two share doVaildata, which must tell them apart by the sender
            // if it needs to.
            this.LoadAuditBill.Click += new System.EventHandler(rootAction.doLoadAuditBill);
            this.SearchBill.Click += new System.EventHandler(rootAction.SearchSbill);
            this.LoadDraft.Click += new System.EventHandler(rootAction.doLoadDraft);
            this.VaildataDraft.Click += new System.EventHandler(rootAction.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(rootAction.doVaildata);
            // btnClose is bound to a field but gets no Click handler here.
            this.btnQueryBill.Click += new System.EventHandler(rootAction.doQueryBill);
        }
    }
}
