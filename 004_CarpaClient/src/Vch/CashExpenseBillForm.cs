/*
 * Builds a cash expense bill form. InitializeAction looks up every named control and stores most
 * of them in internal fields: hidden state fields, audit labels, an assistant menu, header
 * editors, a detail grid with its columns, account-type selection, and audit and draft buttons. It
 * then casts Action to CashExpenseBillAction and routes form, menu, header, grid, column, report
 * and button events to its handlers. Several controls share a handler, so doDataChange and
 * doVaildata each receive events from more than one source.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Common;

namespace CarpaClient.Vch
{
    public class CashExpenseBillForm : Form
    {
        /// <summary>
        /// Nothing in this method reads the hidden fields; they are exposed as internal fields.
        /// </summary>
        internal HiddenField BillType;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal HiddenField ntotalinmoney;
        internal HiddenField MultAtype;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        /// <summary>
        /// The assistant menu button and its popup items are looked up separately, and each
        /// MenuItem gets its own Click handler below.
        /// </summary>
        internal XWMenuButton BillAssistant;
        internal PopupMenu pmDropDown;
        internal MenuItem ShowHeadDetail;
        internal MenuItem modifyBill;
        internal MenuItem RedWord;
        internal MenuItem btnBillLog;
        internal MenuItem btnUpFile;
        internal MenuItem btnPrintRecord;
        internal MenuItem btnAddPrintCount;
        internal MenuItem btnBillCustom;
        internal MenuItem btnSendMessage;
        internal MenuItem btnImport;
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Department;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal VPanel pnlList;
        internal VPanel customPanel;
        /// <summary>
        /// Grid is an FXGrid; its columns are not kept in fields but fetched as locals below,
        /// because only their events are needed.
        /// </summary>
        internal FXGrid Grid;
        internal Button MultAtypeSelect;
        internal XWSelectorEdit Atype;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal XWPrintButton btnPrint;
        /// <summary>
        /// acReport is a ReportAction, and its GetMasterData event is routed to the action below.
        /// </summary>
        internal ReportAction acReport;
        internal Button auditBillProcess;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal CloseButton btnClose;

        public CashExpenseBillForm() { }
        protected override void InitializeAction()
        {
            BillType = GetControl<HiddenField>("BillType");
            BillNumberId = GetControl<HiddenField>("BillNumberId");
            CheckIndex = GetControl<HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<HiddenField>("hdnGridReadOnly");
            PrintOrder = GetControl<HiddenField>("PrintOrder");
            PrintDraft = GetControl<HiddenField>("PrintDraft");
            UserConfig = GetControl<HiddenField>("UserConfig");
            ntotalinmoney = GetControl<HiddenField>("ntotalinmoney");
            MultAtype = GetControl<HiddenField>("MultAtype");
            Checke = GetControl<TextLabel>("Checke");
            UpdateE = GetControl<TextLabel>("UpdateE");
            Checker = GetControl<TextLabel>("Checker");
            Tallyer = GetControl<TextLabel>("Tallyer");
            BillAssistant = GetControl<XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<PopupMenu>("pmDropDown");
            ShowHeadDetail = GetControl<MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<MenuItem>("modifyBill");
            RedWord = GetControl<MenuItem>("RedWord");
            btnBillLog = GetControl<MenuItem>("btnBillLog");
            btnUpFile = GetControl<MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<MenuItem>("btnSendMessage");
            btnImport = GetControl<MenuItem>("btnImport");
            FlowPanelParent = GetControl<VPanel>("FlowPanelParent");
            FlowPanel = GetControl<FlowPanel>("FlowPanel");
            BillDate = GetControl<DateEdit>("BillDate");
            BillCode = GetControl<TextEdit>("BillCode");
            Employee = GetControl<XWSelectorEdit>("Employee");
            Subsite = GetControl<XWSelectorEdit>("Subsite");
            Department = GetControl<XWSelectorEdit>("Department");
            Currency = GetControl<DropDownEdit>("Currency");
            ExchangeRate = GetControl<NumberEdit>("ExchangeRate");
            Explain = GetControl<XWSelectorEdit>("Explain");
            Comment = GetControl<XWSelectorEdit>("Comment");
            pnlList = GetControl<VPanel>("pnlList");
            customPanel = GetControl<VPanel>("customPanel");
            Grid = GetControl<FXGrid>("Grid");
            // Column lookups use the grid-qualified names. Each one must resolve, because the
            // subscriptions below dereference them.
            XWNumberColumn xWNumberColumn1 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            XWNumberColumn xWNumberColumn2 = GetControl<XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            XWDynamicColumn xWDynamicColumn1 = GetControl<XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            MultAtypeSelect = GetControl<Button>("MultAtypeSelect");
            Atype = GetControl<XWSelectorEdit>("Atype");
            UserCodeOrFullName = GetControl<DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<TextEdit>("QueryFilter");
            QueryPtype = GetControl<Button>("QueryPtype");
            auditBill = GetControl<Button>("auditBill");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            acReport = GetControl<ReportAction>("acReport");
            auditBillProcess = GetControl<Button>("auditBillProcess");
            LoadAuditBill = GetControl<Button>("LoadAuditBill");
            LoadDraft = GetControl<Button>("LoadDraft");
            VaildataDraft = GetControl<Button>("VaildataDraft");
            VaildataSave = GetControl<Button>("VaildataSave");
            btnQueryAtype = GetControl<Button>("btnQueryAtype");
            // btnClose is a CloseButton and, like btnPrint, gets no handler from this method.
            btnClose = GetControl<CloseButton>("btnClose");

            // All lookups finish before this cast, and every subscription below depends on it. An
            // Action of another type throws InvalidCastException and leaves all handlers
            // unattached.
            CashExpenseBillAction action = (CashExpenseBillAction)this.Action;
            // The form-level Change goes to doFormChange, which is separate from the doDataChange
            // handler that several child controls share.
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can stop the form from closing by
            // setting Cancel.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);

            // Each assistant menu item maps to exactly one handler.
            ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            modifyBill.Click += new EventHandler(action.doModiBill);
            RedWord.Click += new EventHandler(action.doRedWord);
            this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            this.btnImport.Click += new EventHandler(action.doImport);

            
            // BillDate, BillCode, Grid and Atype all share doDataChange, so an edit in any of them
            // runs the same handler.
            BillDate.Change += new EventHandler(action.doDataChange);
            BillCode.Change += new EventHandler(action.doDataChange);

            // Employee, Subsite, Department, Currency and ExchangeRate each have their own change
            // handler, so changing one runs that handler rather than doDataChange.
            Employee.Change += new EventHandler(action.doEtypeChange);
            Subsite.Change += new EventHandler(action.doStypeChange);
            Department.Change += new EventHandler(action.OnDtypeChange);
            Currency.Change += new EventHandler(action.CurrencyChange);
            ExchangeRate.Change += new EventHandler(action.RateChange);
            Explain.Change += new EventHandler(action.doExpDataChange);
            // Explain and Comment each get both a Change handler and an EnterPress handler, so an
            // edit and a press of Enter go to different methods.
            Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            Comment.Change += new EventHandler(action.doComDataChange);
            Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);


            // The grid raises NewRecord and CellBeginEdit with their own argument types, while
            // SelectionBeforeChanged uses the plain EventHandler.
            Grid.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            Grid.SelectionBeforeChanged += new EventHandler(action.doSelectionBeforeChanged);
            Grid.Change += new EventHandler(action.doDataChange);

            // The two number columns have separate handlers, NtotalSPChange and TotalSPChange, and
            // each receives ColumnChangeEventArgs for its own column.
            xWNumberColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.NtotalSPChange);
            xWNumberColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.TotalSPChange);
            // The dynamic column uses the NotifyConfigEventHandler delegate rather than
            // EventHandler<T>, so SaleBillAction_BeforeNotifyConfig must match that delegate's
            // signature.
            xWDynamicColumn1.BeforeNotifyConfig += new NotifyConfigEventHandler(action.SaleBillAction_BeforeNotifyConfig);
            

            // MultAtypeSelect runs doMultAtypeSelect, while edits to Atype go to the shared
            // doDataChange.
            MultAtypeSelect.Click += new EventHandler(action.doMultAtypeSelect);
            Atype.Change += new EventHandler(action.doDataChange);
            // Pressing Enter in QueryFilter and clicking QueryPtype both run doMultQueryPtype, so
            // either path reaches the same handler.
            QueryFilter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doMultQueryPtype);
            QueryPtype.Click += new EventHandler(action.doMultQueryPtype);
   

            auditBill.Click += new EventHandler(action.DoChechBill);
            // GetMasterData passes ReportGetMasterDataEventArgs to doGetReportMasterData, which
            // answers the report's request for master data through those args.
            acReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);

            auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave share doVaildata, so the sender argument is what
            // distinguishes the two clicks.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
            // btnQueryAtype runs doQueryAuditAtype, a handler separate from the MultAtypeSelect
            // and QueryPtype paths.
            this.btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
        }
    }
}
