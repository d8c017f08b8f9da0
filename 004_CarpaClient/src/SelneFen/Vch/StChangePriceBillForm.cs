using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Controls;
using SelneFen;
using SelneFen.Vch;
using Carpa.Silverlight.Framework;
using CarpaClient.Controls;

namespace SelneFen.Vch
{
    public class StChangePriceBillForm : Form
    {
        internal HiddenField BillType;
        internal HiddenField DefaultQty;
        internal HiddenField BillNumberId;
        internal HiddenField CheckIndex;
        internal HiddenField hdnGridReadOnly;
        internal HiddenField hdnMngSerial;
        internal HiddenField VipCardNo;
        internal HiddenField VipCardKl;
        internal HiddenField GridType;
        internal HiddenField PriceTrack;
        internal HiddenField DoubleUnit;
        internal HiddenField Costing;
        internal HiddenField IfMultiCode;
        internal HiddenField PrintOrder;
        internal HiddenField PrintDraft;
        internal HiddenField UserConfig;
        internal TextLabel Checke;
        internal TextLabel UpdateE;
        internal TextLabel Checker;
        internal TextLabel Tallyer;
        internal Label VipCardNote;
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
        internal MenuItem DeleteIsQtyZero;
        internal VPanel FlowPanelParent;
        internal FlowPanel FlowPanel;
        internal DateEdit BillDate;
        internal TextEdit BillCode;
        internal XWSelectorEdit Subsite;
        internal XWSelectorEdit Btype;
        internal XWSelectorEdit Denominated;
        internal XWSelectorEdit Employee;
        internal XWSelectorEdit Department;
        internal DropDownEdit Currency;
        internal NumberEdit ExchangeRate;
        internal XWSelectorEdit Explain;
        internal XWSelectorEdit Comment;
        internal TextEdit entryCode;
        internal VPanel pnlList;
        internal VPanel customPanel;
        internal FXGrid Grid;
        internal DropDownEdit UserCodeOrFullName;
        internal TextEdit QueryFilter;
        internal Button QueryPtype;
        internal Button auditBill;
        internal Button auditBillProcess;
        internal XWPrintButton btnPrint;
        internal ReportAction acReport;
        internal Button LoadAuditBill;
        internal Button LoadDraft;
        internal Button VaildataDraft;
        internal Button VaildataSave;
        internal Button btnQueryAtype;
        internal CloseButton btnClose;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Every control must be fetched before the wiring block below, since each subscription
            // dereferences the field and a missing lookup would surface there rather than at this
            // point.
            BillType = GetControl<HiddenField>( "BillType" );
            DefaultQty = GetControl<HiddenField>( "DefaultQty" );
            BillNumberId = GetControl<HiddenField>( "BillNumberId" );
            CheckIndex = GetControl<HiddenField>( "CheckIndex" );
            hdnGridReadOnly = GetControl<HiddenField>( "hdnGridReadOnly" );
            hdnMngSerial = GetControl<HiddenField>( "hdnMngSerial" );
            VipCardNo = GetControl<HiddenField>( "VipCardNo" );
            VipCardKl = GetControl<HiddenField>( "VipCardKl" );
            GridType = GetControl<HiddenField>( "GridType" );
            PriceTrack = GetControl<HiddenField>( "PriceTrack" );
            DoubleUnit = GetControl<HiddenField>( "DoubleUnit" );
            Costing = GetControl<HiddenField>( "Costing" );
            IfMultiCode = GetControl<HiddenField>( "IfMultiCode" );
            PrintOrder = GetControl<HiddenField>( "PrintOrder" );
            PrintDraft = GetControl<HiddenField>( "PrintDraft" );
            UserConfig = GetControl<HiddenField>( "UserConfig" );
            // The hotkey has no field; its only use is sending focus to the grid through
            // doGridFocus.
            Hotkey __hotkey1 = GetControl<Hotkey>( "__hotkey1" );
            Checke = GetControl<TextLabel>( "Checke" );
            UpdateE = GetControl<TextLabel>( "UpdateE" );
            Checker = GetControl<TextLabel>( "Checker" );
            Tallyer = GetControl<TextLabel>( "Tallyer" );
            VipCardNote = GetControl<Label>( "VipCardNote" );
            BillAssistant = GetControl<XWMenuButton>( "BillAssistant" );
            pmDropDown = GetControl<PopupMenu>( "pmDropDown" );
            ShowHeadDetail = GetControl<MenuItem>( "ShowHeadDetail" );
            modifyBill = GetControl<MenuItem>( "modifyBill" );
            RedWord = GetControl<MenuItem>( "RedWord" );
            btnBillLog = GetControl<MenuItem>( "btnBillLog" );
            btnUpFile = GetControl<MenuItem>( "btnUpFile" );
            btnPrintRecord = GetControl<MenuItem>( "btnPrintRecord" );
            btnAddPrintCount = GetControl<MenuItem>( "btnAddPrintCount" );
            btnBillCustom = GetControl<MenuItem>( "btnBillCustom" );
            btnSendMessage = GetControl<MenuItem>( "btnSendMessage" );
            DeleteIsQtyZero = GetControl<MenuItem>( "DeleteIsQtyZero" );
            FlowPanelParent = GetControl<VPanel>( "FlowPanelParent" );
            FlowPanel = GetControl<FlowPanel>( "FlowPanel" );
            BillDate = GetControl<DateEdit>( "BillDate" );
            BillCode = GetControl<TextEdit>( "BillCode" );
            Subsite = GetControl<XWSelectorEdit>( "Subsite" );
            Btype = GetControl<XWSelectorEdit>( "Btype" );
            Denominated = GetControl<XWSelectorEdit>( "Denominated" );
            Employee = GetControl<XWSelectorEdit>( "Employee" );
            Department = GetControl<XWSelectorEdit>( "Department" );
            Currency = GetControl<DropDownEdit>( "Currency" );
            ExchangeRate = GetControl<NumberEdit>( "ExchangeRate" );
            Explain = GetControl<XWSelectorEdit>( "Explain" );
            Comment = GetControl<XWSelectorEdit>( "Comment" );
            entryCode = GetControl<TextEdit>( "entryCode" );
            pnlList = GetControl<VPanel>( "pnlList" );
            customPanel = GetControl<VPanel>( "customPanel" );
            Grid = GetControl<FXGrid>( "Grid" );
            // Grid columns and the hotkey are looked up into locals, not fields, because they are
            // only needed to attach handlers below; the lookup names must match the control names
            // exactly, including the separator characters.
            TextColumn __卍Grid卍textColumn1 = GetControl<TextColumn>( "__卍Grid卍textColumn1" );
            XWNumberColumn __卍Grid卍xWNumberColumn1 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn1" );
            XWNumberColumn __卍Grid卍xWNumberColumn2 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn2" );
            XWNumberColumn __卍Grid卍xWNumberColumn3 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn3" );
            XWNumberColumn __卍Grid卍xWNumberColumn4 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn4" );
            XWNumberColumn __卍Grid卍xWNumberColumn5 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn5" );
            XWNumberColumn __卍Grid卍xWNumberColumn6 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn6" );
            XWNumberColumn __卍Grid卍xWNumberColumn7 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn7" );
            XWNumberColumn __卍Grid卍xWNumberColumn8 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn8" );
            XWNumberColumn __卍Grid卍xWNumberColumn9 = GetControl<XWNumberColumn>( "__卍Grid卍xWNumberColumn9" );
            XWDynamicColumn __卍Grid卍xWDynamicColumn1 = GetControl<XWDynamicColumn>( "__卍Grid卍xWDynamicColumn1" );
            UserCodeOrFullName = GetControl<DropDownEdit>( "UserCodeOrFullName" );
            QueryFilter = GetControl<TextEdit>( "QueryFilter" );
            QueryPtype = GetControl<Button>( "QueryPtype" );
            auditBill = GetControl<Button>( "auditBill" );
            auditBillProcess = GetControl<Button>( "auditBillProcess" );
            btnPrint = GetControl<XWPrintButton>( "btnPrint" );
            acReport = GetControl<ReportAction>( "acReport" );
            LoadAuditBill = GetControl<Button>( "LoadAuditBill" );
            LoadDraft = GetControl<Button>( "LoadDraft" );
            VaildataDraft = GetControl<Button>( "VaildataDraft" );
            VaildataSave = GetControl<Button>( "VaildataSave" );
            btnQueryAtype = GetControl<Button>( "btnQueryAtype" );
            btnClose = GetControl<CloseButton>( "btnClose" );

            // The cast assumes the form was created with a StChangePriceBillAction as its Action;
            // any other action type throws InvalidCastException here, before a single handler is
            // attached.
            StChangePriceBillAction action = (StChangePriceBillAction)Action;
            Change += action.doFormChange;
            Closing += action.doFormClose;
            __hotkey1.Execute += action.doGridFocus;
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            DeleteIsQtyZero.Click += action.DoDeleteIsQtyZero;
            // Date, code, department and the grid share doDataChange, so an edit to any of them
            // goes through the same change path; Subsite, Btype and Employee have their own
            // handlers instead.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            Subsite.Change += action.doStypeChange;
            Btype.Change += action.doBtypeChange;
            Employee.Change += action.doEtypeChange;
            Department.Change += action.doDataChange;
            Currency.Change += action.CurrencyChange;
            ExchangeRate.Change += action.RateChange;
            // Explain and Comment each take both Change and EnterPress, so typing and confirming
            // with Enter are handled separately.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            entryCode.EnterPress += action.DoEntryCodeEnter;
            // SelectionBeforeChanged fires before the current row changes, giving the handler a
            // chance to act on the row being left before the grid moves on.
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.RowDoubleClick += action.doDisplayRowSerial;
            // Only the first text column reacts to a double click by choosing a unit; the rest of
            // the grid's double click goes to RowDoubleClick for row serials.
            __卍Grid卍textColumn1.DoubleClick += action.selectUnit;
            // Column 1 has both a double-click and a change handler; the other number columns take
            // one Change handler each, so editing a price, total, quantity, rate or discount
            // triggers only its own recalculation.
            __卍Grid卍xWNumberColumn1.DoubleClick += action.doQtyDblClick;
            __卍Grid卍xWNumberColumn1.Change += action.doMQtyChange;
            // Columns 2, 3, 5 and 9 share doNoCostDisplayText, which controls how their values are
            // displayed; column 9 gets no Change handler.
            __卍Grid卍xWNumberColumn2.GetDisplayText += action.doNoCostDisplayText;
            __卍Grid卍xWNumberColumn2.Change += action.doCurmSalePriceChange;
            __卍Grid卍xWNumberColumn3.GetDisplayText += action.doNoCostDisplayText;
            __卍Grid卍xWNumberColumn3.Change += action.doNSaleTotalChange;
            __卍Grid卍xWNumberColumn4.Change += action.doQtyChange;
            __卍Grid卍xWNumberColumn5.GetDisplayText += action.doNoCostDisplayText;
            __卍Grid卍xWNumberColumn5.Change += action.doNSalePriceChange;
            __卍Grid卍xWNumberColumn6.Change += action.doUnitRateChange;
            __卍Grid卍xWNumberColumn7.Change += action.doNQtyChange;
            __卍Grid卍xWNumberColumn8.Change += action.doDiscountChange;
            __卍Grid卍xWNumberColumn9.GetDisplayText += action.doNoCostDisplayText;
            // The dynamic column hands its configuration step to a handler named for the sale bill
            // action, so that handler serves this bill through the same event.
            __卍Grid卍xWDynamicColumn1.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in the filter box and clicking QueryPtype run the same multi-item
            // query, so both paths stay identical.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            auditBill.Click += action.DoChechBill;
            auditBillProcess.Click += action.DoChechBillProcess;
            // The report action pulls its header data from the handler when it needs it rather
            // than being filled in beforehand.
            acReport.GetMasterData += action.doGetReportMasterData;
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // Both validate buttons go to the same doVaildata handler, so any draft-versus-save
            // distinction has to be made inside the handler.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
            btnQueryAtype.Click += action.doQueryAuditAtype;
        }

        /// <summary>
        /// The parameterless constructor does nothing; controls and handlers are connected in
        /// InitializeAction, not here.
        /// </summary>
        public StChangePriceBillForm()
        {
        }
    }
}
