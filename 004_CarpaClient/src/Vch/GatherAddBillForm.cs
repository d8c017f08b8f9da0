/*
 * Binds the controls of a bill-entry layout to typed fields and routes their events to a
 * GatherAddBillAction. InitializeAction looks up every control by its layout name through
 * GetControl and stores it in the matching field. It then casts the form's Action to
 * GatherAddBillAction and subscribes that object's methods to form, menu, header-editor, grid,
 * column and button events. All behaviour lives in the action's handlers. The form only supplies
 * the controls and the wiring, so the fields must be assigned before any subscription touches
 * them.
 */
namespace CarpaClient.Vch {
    
    
    /// <summary>
    /// The Action this form carries must be a GatherAddBillAction, because InitializeAction casts
    /// to that type before wiring any handler.
    /// </summary>
    public class GatherAddBillForm : Galbenia.Windows.Controls.Form {
        
        internal Galbenia.Windows.Controls.Label lblTitle;
        
        /// <summary>
        /// None of the hidden fields, BillType through isini, gets a handler here; they are only
        /// fetched so other code can read or set them by field.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        
        internal Galbenia.Windows.Controls.HiddenField isini;
        
        /// <summary>
        /// Checke, Checker, UpdateE and Tallyer are fetched but have no events attached in this
        /// class.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        
        internal Galbenia.Windows.Controls.TextLabel Checker;
        
        internal Galbenia.Windows.Controls.TextLabel UpdateE;
        
        internal Galbenia.Windows.Controls.TextLabel Tallyer;

        /// <summary>
        /// BillAssistant and its pmDropDown get no handlers here; the nine menu items that follow
        /// each get their own Click handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;

        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;

        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;

        internal Galbenia.Windows.Controls.MenuItem modifyBill;

        internal Galbenia.Windows.Controls.MenuItem RedWord;

        internal Galbenia.Windows.Controls.MenuItem btnBillLog;

        internal Galbenia.Windows.Controls.MenuItem btnUpFile;

        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;

        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;

        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;

        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;

        /// <summary>
        /// FlowPanelParent and FlowPanel are layout containers with no events wired here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        
        /// <summary>
        /// BillDate, BillCode and Department all feed the shared doDataChange handler, while
        /// Employee and Subsite have handlers of their own.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        
        /// <summary>
        /// Currency and ExchangeRate are wired to separate handlers, CurrencyChange and RateChange.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        
        internal Galbenia.Windows.Controls.NumberEdit ExchangeRate;
        
        /// <summary>
        /// Explain and Comment each subscribe both Change and EnterPress, so either an edit or an
        /// Enter key reaches their handlers.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        
        /// <summary>
        /// No event is attached to Atypeid1CanSelect in this class.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit Atypeid1CanSelect;
        
        /// <summary>
        /// Only NChargeOffTotal has a Change handler; ChargeOffTotal is fetched with nothing
        /// subscribed to it.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit ChargeOffTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit NChargeOffTotal;
        
        internal Galbenia.Windows.Controls.VPanel pnlList;
        
        internal Galbenia.Windows.Controls.VPanel customPanel;
        
        /// <summary>
        /// The grid is the project's FXGrid type, unlike the other controls, which come from the
        /// Galbenia library; its own number columns are wired separately through locals.
        /// </summary>
        internal CarpaClient.Controls.FXGrid Grid;
        
        /// <summary>
        /// QueryFilter's Enter key and QueryPtype's click both run doMultQueryPtype, so the query
        /// can be started either way.
        /// </summary>
        internal Galbenia.Windows.Controls.DropDownEdit UserCodeOrFullName;
        
        internal Galbenia.Windows.Controls.TextEdit QueryFilter;
        
        internal Galbenia.Windows.Controls.Button QueryPtype;
        
        internal Galbenia.Windows.Controls.Button auditBill;

        /// <summary>
        /// btnPrint gets no handler here; the report action acReport is the piece that calls back
        /// into the action for data.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        internal Galbenia.Windows.Controls.ReportAction acReport;

        internal Galbenia.Windows.Controls.Button auditBillProcess;

        internal Galbenia.Windows.Controls.Button LoadAuditBill;

        internal Galbenia.Windows.Controls.Button LoadDraft;

        /// <summary>
        /// VaildataDraft and VaildataSave both reach the same doVaildata method when clicked.
        /// </summary>
        internal Galbenia.Windows.Controls.Button VaildataDraft;

        internal Galbenia.Windows.Controls.Button VaildataSave;

        internal Galbenia.Windows.Controls.Button btnQueryAtype;

        /// <summary>
        /// btnClose and Import close the list of controls; only Import gets a handler.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        internal Galbenia.Windows.Controls.Button Import;

        /// <summary>
        /// The attribute makes debuggers treat this method as non-user code, so stepping passes
        /// over the binding code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.isini = base.GetControl<Galbenia.Windows.Controls.HiddenField>("isini");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.UpdateE = base.GetControl<Galbenia.Windows.Controls.TextLabel>("UpdateE");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer"); 
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant"); 
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown"); 
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail"); 
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill"); 
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord"); 
            this.btnBillLog = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog"); 
            this.btnUpFile = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile"); 
            this.btnPrintRecord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord"); 
            this.btnAddPrintCount = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount"); 
            this.btnBillCustom = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom"); 
            this.btnSendMessage = base.GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage"); 
            this.FlowPanelParent = base.GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            this.FlowPanel = base.GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            this.BillDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            this.BillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            this.Employee = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            this.Subsite = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            this.Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            this.Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ExchangeRate");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.Atypeid1CanSelect = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Atypeid1CanSelect");
            this.ChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("ChargeOffTotal");
            this.NChargeOffTotal = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("NChargeOffTotal");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.Grid = base.GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // The three number columns are looked up by their full layout names, special
            // characters included, and kept only as locals. After the method returns they stay
            // reachable through the grid, and the subscriptions keep the action referenced from
            // them.
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn1 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1"); 
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn2 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2"); 
            Galbenia.Windows.Controls.XWNumberColumn __卍Grid卍xWNumberColumn3 = base.GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            this.UserCodeOrFullName = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            this.QueryFilter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            this.QueryPtype = base.GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");

            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint"); 
            this.acReport = base.GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess"); 
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill"); 
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft"); 
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft"); 
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave"); 
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype"); 
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            this.Import = base.GetControl<Galbenia.Windows.Controls.Button>("Import");
            // A different Action type makes this cast throw InvalidCastException. A null Action
            // passes the cast but makes the first handler delegate fail, so no events are wired in
            // either case.
            CarpaClient.Vch.GatherAddBillAction ThisAction = ((CarpaClient.Vch.GatherAddBillAction)(this.Action));
            // Form-level events come first; Closing passes CancelEventArgs, so doFormClose can set
            // Cancel to keep the form open.
            this.Change += new System.EventHandler(ThisAction.doFormChange);
            this.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(ThisAction.doFormClose);
            this.Loaded += new System.EventHandler(ThisAction.OnLoaded);
            // Each menu item maps to exactly one handler, and no two items share a method.
            this.ShowHeadDetail.Click += new System.EventHandler(ThisAction.doShowHeadDetail);
            this.modifyBill.Click += new System.EventHandler(ThisAction.doModiBill);
            this.RedWord.Click += new System.EventHandler(ThisAction.doRedWord);
            this.btnBillLog.Click += new System.EventHandler(ThisAction.dobtnBillLog);
            this.btnUpFile.Click += new System.EventHandler(ThisAction.DoUpFile);
            this.btnPrintRecord.Click += new System.EventHandler(ThisAction.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new System.EventHandler(ThisAction.doAddPrintCount);
            this.btnBillCustom.Click += new System.EventHandler(ThisAction.doBillCustom); 
            this.btnSendMessage.Click += new System.EventHandler(ThisAction.doSendMessage);
            // Header edits converge on doDataChange except where a field needs its own logic:
            // Employee, Subsite, Currency, ExchangeRate, Explain and Comment.
            this.BillDate.Change += new System.EventHandler(ThisAction.doDataChange);
            this.BillCode.Change += new System.EventHandler(ThisAction.doDataChange);
            this.Employee.Change += new System.EventHandler(ThisAction.doEtypeChange);
            this.Subsite.Change += new System.EventHandler(ThisAction.doStypeChange);
            this.Department.Change += new System.EventHandler(ThisAction.doDataChange);
            this.Currency.Change += new System.EventHandler(ThisAction.CurrencyChange);
            this.ExchangeRate.Change += new System.EventHandler(ThisAction.RateChange);
            this.Explain.Change += new System.EventHandler(ThisAction.doExpDataChange);
            this.Explain.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ThisAction.doExpEnterPress);
            this.Comment.Change += new System.EventHandler(ThisAction.doComDataChange);
            this.Comment.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ThisAction.doComEnterPress);
            // Only the N-prefixed charge-off total is watched, so changing ChargeOffTotal alone
            // triggers no handler from this form.
            this.NChargeOffTotal.Change += new System.EventHandler(ThisAction.ChangeChargeOffTotal);
            // The grid raises four events. NewRecord and CellBeginEdit carry their own argument
            // types, SelectionBeforeChanged fires before the selection moves, and Change reuses
            // doDataChange like the header editors.
            this.Grid.NewRecord += new System.EventHandler<Galbenia.Windows.Controls.DataGridNewRecordEventArgs>(ThisAction.doNewRecord);
            this.Grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(ThisAction.doGridCellBeginEdit);
            this.Grid.SelectionBeforeChanged += new System.EventHandler(ThisAction.doSelectionBeforeChanged);
            this.Grid.Change += new System.EventHandler(ThisAction.doDataChange);
            // Column changes carry ColumnChangeEventArgs, and each of the three columns has its
            // own handler rather than a shared one.
            __卍Grid卍xWNumberColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ThisAction.NtotalSPChange);
            __卍Grid卍xWNumberColumn2.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ThisAction.TotalSPChange);
            __卍Grid卍xWNumberColumn3.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(ThisAction.doColumnNCompleteTotalChange);

            // Both query triggers share doMultQueryPtype, so that handler receives either
            // EnterPressEventArgs or plain click arguments and must accept both.
            this.QueryFilter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(ThisAction.doMultQueryPtype);
            this.QueryPtype.Click += new System.EventHandler(ThisAction.doMultQueryPtype);
            // The DoChechBill and DoChechBillProcess handler names are used exactly as the action
            // declares them.
            this.auditBill.Click += new System.EventHandler(ThisAction.DoChechBill);
            // The report action raises GetMasterData when it needs its master record, and
            // doGetReportMasterData supplies it through ReportGetMasterDataEventArgs.
            this.acReport.GetMasterData += new System.EventHandler<Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(ThisAction.doGetReportMasterData);
            this.auditBillProcess.Click += new System.EventHandler(ThisAction.DoChechBillProcess);
            this.LoadAuditBill.Click += new System.EventHandler(ThisAction.doLoadAuditBill);
            this.LoadDraft.Click += new System.EventHandler(ThisAction.doLoadDraft);
            // Two buttons sharing doVaildata means only the sender argument tells the handler
            // whether the draft or the save button was pressed.
            this.VaildataDraft.Click += new System.EventHandler(ThisAction.doVaildata);
            this.VaildataSave.Click += new System.EventHandler(ThisAction.doVaildata);
            this.btnQueryAtype.Click += new System.EventHandler(ThisAction.doQueryAuditAtype);
            // Import is the last binding, so every field is assigned and every handler attached
            // once this line completes.
            this.Import.Click += new System.EventHandler(ThisAction.ImportData);
        }
    }
}
