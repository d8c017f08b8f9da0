/*
 * Binds the controls of a bill form to typed fields and sends their events to a separate action
 * object. InitializeAction looks up each control by its string key with GetControl. Most controls
 * are stored as internal fields, while the hotkeys, the grid columns and one report action are
 * kept only as locals. It then casts the form's Action to CarpaClient.Vch.RepairAllotBillAction
 * and subscribes that object's handlers to form, menu, editor, grid, column, button and report
 * events. The form holds no logic of its own, and the lookups have to run before the subscriptions
 * that dereference them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using SelneFen.Utils;
using Carpa.Silverlight.Framework;
using SelneFen.Controls;


namespace SelneFen.Vch
{
	#region RepairAllotBillForm

	/// <summary>
	/// Form whose controls are resolved by name at initialization rather than created in code, so
	/// each field's string key must match a control defined under the same name.
	/// </summary>
	public class RepairAllotBillForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// These fields stay null until InitializeAction assigns them, so code in the assembly that
        /// reads them, such as the hidden fields that get no handler here, must run after
        /// initialization.
        /// </summary>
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
        internal Galbenia.Windows.Controls.TextLabel Checker;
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
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.XWSelectorEdit StockOut;
        internal Galbenia.Windows.Controls.XWSelectorEdit StockIn;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.TextEdit entryCode;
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
        internal Galbenia.Windows.Controls.ReportAction acReport;
        internal Galbenia.Windows.Controls.XWPrintButton SerialPrint;
        internal Galbenia.Windows.Controls.DropDownEdit SerialPrintNum;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Does nothing. Control lookup and event wiring happen in InitializeAction, so fields read
        /// straight after construction are still null.
        /// </summary>
        public RepairAllotBillForm()
        {
        }

        /// <summary>
        /// The debugger attribute makes the debugger step over this method by default, so set a
        /// breakpoint in the action's handlers to trace events.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // Each lookup uses the exact key string of its control. Renaming a field without
            // changing its key keeps the binding, but changing a key breaks the lookup.
            BillType = GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            DefaultQty = GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            BillNumberId = GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            CheckIndex = GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            hdnGridReadOnly = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            hdnMngSerial = GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            GridType = GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            PriceTrack = GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            DoubleUnit = GetControl<Galbenia.Windows.Controls.HiddenField>("DoubleUnit");
            Costing = GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            IfMultiCode = GetControl<Galbenia.Windows.Controls.HiddenField>("IfMultiCode");
            PrintOrder = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            PrintDraft = GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            UserConfig = GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            Checke = GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            Checker = GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            BillAssistant = GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            pmDropDown = GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            StockQtyInTime = GetControl<Galbenia.Windows.Controls.MenuItem>("StockQtyInTime");
            ShowHeadDetail = GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
            modifyBill = GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            RedWord = GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            btnBillLog = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillLog");
            btnUpFile = GetControl<Galbenia.Windows.Controls.MenuItem>("btnUpFile");
            btnPrintRecord = GetControl<Galbenia.Windows.Controls.MenuItem>("btnPrintRecord");
            btnAddPrintCount = GetControl<Galbenia.Windows.Controls.MenuItem>("btnAddPrintCount");
            btnBillCustom = GetControl<Galbenia.Windows.Controls.MenuItem>("btnBillCustom");
            btnSendMessage = GetControl<Galbenia.Windows.Controls.MenuItem>("btnSendMessage");
            FlowPanelParent = GetControl<Galbenia.Windows.Controls.VPanel>("FlowPanelParent");
            FlowPanel = GetControl<Galbenia.Windows.Controls.FlowPanel>("FlowPanel");
            BillDate = GetControl<Galbenia.Windows.Controls.DateEdit>("BillDate");
            BillCode = GetControl<Galbenia.Windows.Controls.TextEdit>("BillCode");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Subsite = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
            Department = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
            StockOut = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockOut");
            StockIn = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("StockIn");
            Currency = GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
            ExchangeRate = GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            Explain = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            Comment = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            entryCode = GetControl<Galbenia.Windows.Controls.TextEdit>("entryCode");
            pnlList = GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            customPanel = GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            // The two hotkeys are held only in locals because nothing beyond subscribing to their
            // Execute events needs them.
            Galbenia.Windows.Controls.Hotkey hotkeyCtrlShiftF2 = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey1");
            Galbenia.Windows.Controls.Hotkey hotkeySelectGoods = GetControl<Galbenia.Windows.Controls.Hotkey>("__hotkey2");
            // The grid is a CarpaClient FXGrid rather than a Galbenia control, and its events
            // drive row creation, editing, selection and serial loading below.
            Grid = GetControl<CarpaClient.Controls.FXGrid>("Grid");
            // Grid columns are fetched by their key strings into locals, used only for the event
            // subscriptions further down, and not reachable from the action through fields.
            Galbenia.Windows.Controls.XWSelectorColumn serialColumn = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn1");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn1 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn2");
            Galbenia.Windows.Controls.XWSelectorColumn ptypeColumn2 = GetControl<Galbenia.Windows.Controls.XWSelectorColumn>("__卍Grid卍xWSelectorColumn3");
            Galbenia.Windows.Controls.XWNumberColumn qtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn1");
            Galbenia.Windows.Controls.XWNumberColumn unitRateColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn2");
            Galbenia.Windows.Controls.XWNumberColumn nQtyColumn = GetControl<Galbenia.Windows.Controls.XWNumberColumn>("__卍Grid卍xWNumberColumn3");
            Galbenia.Windows.Controls.XWDynamicColumn dynamicColumn = GetControl<Galbenia.Windows.Controls.XWDynamicColumn>("__卍Grid卍xWDynamicColumn1");
            SerialPanel = GetControl<Galbenia.Windows.Controls.ExpandablePageControl>("SerialPanel");
            SerialPanelRun = GetControl<Galbenia.Windows.Controls.Run>("SerialPanelRun");
            UserCodeOrFullName = GetControl<Galbenia.Windows.Controls.DropDownEdit>("UserCodeOrFullName");
            QueryFilter = GetControl<Galbenia.Windows.Controls.TextEdit>("QueryFilter");
            QueryPtype = GetControl<Galbenia.Windows.Controls.Button>("QueryPtype");
            auditBill = GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            auditBillProcess = GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            acReport = GetControl<Galbenia.Windows.Controls.ReportAction>("acReport");
            SerialPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("SerialPrint");
            // The serial report action is local, unlike acReport, so it can be reached only
            // through the handlers attached to it.
            Galbenia.Windows.Controls.ReportAction serialReport = GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            SerialPrintNum = GetControl<Galbenia.Windows.Controls.DropDownEdit>("SerialPrintNum");
            LoadAuditBill = GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            LoadDraft = GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            VaildataDraft = GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            VaildataSave = GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            btnClose = GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");

            // Explicit cast: if Action is not a CarpaClient.Vch.RepairAllotBillAction, this throws
            // InvalidCastException and none of the events below are wired.
            CarpaClient.Vch.RepairAllotBillAction action = (CarpaClient.Vch.RepairAllotBillAction)Action;
            // Form-wide change and closing events go to the action, which lets it react to any
            // edit and to the form shutting down.
            Change += action.doFormChange;
            Closing += action.doFormClose;
            StockQtyInTime.Click += action.doStockQtyInTimeForDb;
            ShowHeadDetail.Click += action.doShowHeadDetail;
            modifyBill.Click += action.doModiBill;
            RedWord.Click += action.doRedWord;
            btnBillLog.Click += action.dobtnBillLog;
            btnUpFile.Click += action.DoUpFile;
            btnPrintRecord.Click += action.dobtnPrintRecord;
            btnAddPrintCount.Click += action.doAddPrintCount;
            btnBillCustom.Click += action.doBillCustom;
            btnSendMessage.Click += action.doSendMessage;
            // doDataChange is shared by the date, code, department and grid change events, so it
            // has to handle any of these senders.
            BillDate.Change += action.doDataChange;
            BillCode.Change += action.doDataChange;
            // Employee and Subsite each get their own handler, unlike the plain data fields, so
            // changing them can trigger extra work in the action.
            Employee.Change += action.doEtypeChange;
            Subsite.Change += action.doStypeChange;
            Department.Change += action.doDataChange;
            // Both stock selectors use doKtypeChange, and the handler can tell out from in only by
            // the sender it receives.
            StockOut.Change += action.doKtypeChange;
            StockIn.Change += action.doKtypeChange;
            // Currency changes go to their own handler, separate from the generic data-change
            // path.
            Currency.Change += action.CurrencyChange;
            // Explain and Comment each pair a change handler with an Enter handler, so typing and
            // confirming with Enter can be treated differently.
            Explain.Change += action.doExpDataChange;
            Explain.EnterPress += action.doExpEnterPress;
            Comment.Change += action.doComDataChange;
            Comment.EnterPress += action.doComEnterPress;
            entryCode.EnterPress += action.DoEntryCodeEnter;
            // Hotkey events fire from the keyboard without any control having focus, so their
            // handlers cannot rely on a sender control.
            hotkeyCtrlShiftF2.Execute += action.doCtrlShiftF2;
            hotkeySelectGoods.Execute += action.doSelectGoodsNumber;
            // SelectionBeforeChanged is wired before SelectionChanged, which gives the action a
            // hook before the row switches (doSelectionBeforeChanged) and another after it
            // (doLoadSerial).
            Grid.NewRecord += action.doNewRecord;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            Grid.RowDoubleClick += action.doDisplayRowSerial;
            Grid.SelectionBeforeChanged += action.doSelectionBeforeChanged;
            Grid.Change += action.doDataChange;
            Grid.SelectionChanged += action.doLoadSerial;
            // The serial column opens the same view from a shortcut key and from a double click,
            // and supplies its own display text through doGetSNDisplayText.
            serialColumn.ShortcutPress += action.doViewOutSerial;
            serialColumn.GetDisplayText += action.doGetSNDisplayText;
            serialColumn.DoubleClick += action.doViewOutSerial;
            // Both product selector columns share doPtypeChange, so a change in either column goes
            // through the same path.
            ptypeColumn1.Change += action.doPtypeChange;
            ptypeColumn2.Change += action.doPtypeChange;
            // Quantity, unit-rate and the nQty column each get their own change handler, so an
            // edit in one column reaches only its matching handler.
            qtyColumn.Change += action.doQtyChange;
            qtyColumn.DoubleClick += action.doQtyDblClick;
            unitRateColumn.Change += action.doUnitRateChange;
            nQtyColumn.Change += action.doNQtyChange;
            // The dynamic column's BeforeNotifyConfig goes to a handler named after a sale bill
            // action. The name is shown as it stands.
            dynamicColumn.BeforeNotifyConfig += action.SaleBillAction_BeforeNotifyConfig;
            // Pressing Enter in the filter box and clicking the query button run the same
            // doMultQueryPtype handler.
            QueryFilter.EnterPress += action.doMultQueryPtype;
            QueryPtype.Click += action.doMultQueryPtype;
            // The two audit buttons go to separate handlers, one for the bill and one for the bill
            // process.
            auditBill.Click += action.DoChechBill;
            auditBillProcess.Click += action.DoChechBillProcess;
            // Each report action needs two callbacks, one for master data and one for the detail
            // list, so printing relies on both being wired.
            acReport.GetMasterData += action.doGetReportMasterData;
            acReport.InitDetailList += action.doInitReportDetailList;
            // The serial report gets its own pair of data callbacks, which keeps its content
            // separate from the main bill report.
            serialReport.GetMasterData += action.doGetSerialReportMasterData;
            serialReport.InitDetailList += action.doInitSerialReportDetailList;
            LoadAuditBill.Click += action.doLoadAuditBill;
            LoadDraft.Click += action.doLoadDraft;
            // Both validation buttons call doVaildata, so the handler must inspect the sender to
            // tell a draft check from a save check.
            VaildataDraft.Click += action.doVaildata;
            VaildataSave.Click += action.doVaildata;
        }
    }
	#endregion
}
