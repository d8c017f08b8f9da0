/*
 * Binds the controls of a bill-entry form to typed fields, then routes their events to a
 * BuyExpenseAmortizeBillAction. The controls cover header inputs, two FXGrid grids, a popup menu,
 * audit, draft and validation buttons, and a report action. InitializeAction first resolves every
 * control by name, then casts Action, then subscribes handlers, and the subscriptions use the
 * fields just assigned. Form changes and closing, menu clicks, field changes, grid events, button
 * clicks and report data requests all end in the action. Several controls share one handler, so
 * handlers such as doDataChange and doVaildata see more than one kind of sender.
 */
namespace CarpaClient.Vch
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Controls.Primitives;

    public class BuyExpenseAmortizeBillForm : Form
    {
        /// <summary>
        /// The hidden fields keep per-bill values on the form without showing them. Code in the
        /// same assembly can read or set them through these internal fields once InitializeAction
        /// has run.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField BillType;
        internal Galbenia.Windows.Controls.HiddenField DefaultQty;
        internal Galbenia.Windows.Controls.HiddenField BillNumberId;
        internal Galbenia.Windows.Controls.HiddenField CheckIndex;
        internal Galbenia.Windows.Controls.HiddenField hdnGridReadOnly;
        internal Galbenia.Windows.Controls.HiddenField hdnMngSerial;
        internal Galbenia.Windows.Controls.HiddenField VipCardNo;
        internal Galbenia.Windows.Controls.HiddenField VipCardKl;
        internal Galbenia.Windows.Controls.HiddenField GridType;
        internal Galbenia.Windows.Controls.HiddenField PriceTrack;
        internal Galbenia.Windows.Controls.HiddenField Costing;
        internal Galbenia.Windows.Controls.HiddenField PrintOrder;
        internal Galbenia.Windows.Controls.HiddenField PrintDraft;
        internal Galbenia.Windows.Controls.HiddenField UserConfig;
        /// <summary>
        /// Checke and Checker are two different TextLabel controls, and the one-letter difference
        /// is part of the control names used in the GetControl strings.
        /// </summary>
        internal Galbenia.Windows.Controls.TextLabel Checke;
        internal Galbenia.Windows.Controls.TextLabel Checker;
        internal Galbenia.Windows.Controls.TextLabel Tallyer;
        internal Galbenia.Windows.Controls.Label VipCardNote;
        internal Galbenia.Windows.Controls.XWMenuButton BillAssistant;
        internal Galbenia.Windows.Controls.PopupMenu pmDropDown;
        /// <summary>
        /// Each MenuItem field gets its own Click handler below, while pmDropDown and BillAssistant
        /// get no events in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.MenuItem modifyBill;
        internal Galbenia.Windows.Controls.MenuItem RedWord;
        internal Galbenia.Windows.Controls.MenuItem ShowHeadDetail;
        internal Galbenia.Windows.Controls.MenuItem btnBillLog;
        internal Galbenia.Windows.Controls.MenuItem btnUpFile;
        internal Galbenia.Windows.Controls.MenuItem btnPrintRecord;
        internal Galbenia.Windows.Controls.MenuItem btnAddPrintCount;
        internal Galbenia.Windows.Controls.MenuItem btnBillCustom;
        internal Galbenia.Windows.Controls.MenuItem btnSendMessage;
        /// <summary>
        /// FlowPanelParent and FlowPanel are kept in fields but get no events in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel FlowPanelParent;
        internal Galbenia.Windows.Controls.FlowPanel FlowPanel;
        internal Galbenia.Windows.Controls.DateEdit BillDate;
        internal Galbenia.Windows.Controls.TextEdit BillCode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Subsite;
        internal Galbenia.Windows.Controls.XWSelectorEdit Department;
        internal Galbenia.Windows.Controls.DropDownEdit Currency;
        internal Galbenia.Windows.Controls.TextEdit ExchangeRate;
        internal Galbenia.Windows.Controls.DropDownEdit ShareMode;
        internal Galbenia.Windows.Controls.XWSelectorEdit Explain;
        internal Galbenia.Windows.Controls.XWSelectorEdit Comment;
        internal Galbenia.Windows.Controls.VPanel pnlList;
        internal Galbenia.Windows.Controls.VPanel customPanel;
        /// <summary>
        /// GridFy and GridRI are both FXGrid but are wired differently: GridFy gets NewRecord and
        /// Change handlers, and GridRI gets only CellBeginEdit.
        /// </summary>
        internal CarpaClient.Controls.FXGrid GridFy;
        internal CarpaClient.Controls.FXGrid GridRI;
        internal Galbenia.Windows.Controls.Button auditBill;
        internal Galbenia.Windows.Controls.Button auditBillProcess;
        internal Galbenia.Windows.Controls.Button btnAmortize;
        internal Galbenia.Windows.Controls.Button btnSelectExpense;
        internal Galbenia.Windows.Controls.Button btnSelectBuybill;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button LoadAuditBill;
        internal Galbenia.Windows.Controls.Button LoadDraft;
        internal Galbenia.Windows.Controls.Button VaildataDraft;
        internal Galbenia.Windows.Controls.Button VaildataSave;
        internal Galbenia.Windows.Controls.Button btnQueryAtype;
        /// <summary>
        /// btnClose has no Click handler in this method, and the form's Closing event, wired below,
        /// goes to doFormClose.
        /// </summary>
        internal Galbenia.Windows.Controls.CloseButton btnClose;

        /// <summary>
        /// Marked DebuggerNonUserCode, so a debugger using Just My Code steps over this method.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            // The lookups run before the cast and the subscriptions, because subscribing on a
            // field not yet assigned would throw NullReferenceException.
            this.BillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillType");
            this.DefaultQty = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DefaultQty");
            this.BillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("BillNumberId");
            this.CheckIndex = base.GetControl<Galbenia.Windows.Controls.HiddenField>("CheckIndex");
            this.hdnGridReadOnly = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnGridReadOnly");
            this.hdnMngSerial = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hdnMngSerial");
            this.VipCardNo = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardNo");
            this.VipCardKl = base.GetControl<Galbenia.Windows.Controls.HiddenField>("VipCardKl");
            this.GridType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GridType");
            this.PriceTrack = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PriceTrack");
            this.Costing = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Costing");
            this.PrintOrder = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintOrder");
            this.PrintDraft = base.GetControl<Galbenia.Windows.Controls.HiddenField>("PrintDraft");
            this.UserConfig = base.GetControl<Galbenia.Windows.Controls.HiddenField>("UserConfig");
            this.Checke = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checke");
            this.Checker = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Checker");
            this.Tallyer = base.GetControl<Galbenia.Windows.Controls.TextLabel>("Tallyer");
            this.VipCardNote = base.GetControl<Galbenia.Windows.Controls.Label>("VipCardNote");
            this.BillAssistant = base.GetControl<Galbenia.Windows.Controls.XWMenuButton>("BillAssistant");
            this.pmDropDown = base.GetControl<Galbenia.Windows.Controls.PopupMenu>("pmDropDown");
            this.modifyBill = base.GetControl<Galbenia.Windows.Controls.MenuItem>("modifyBill");
            this.RedWord = base.GetControl<Galbenia.Windows.Controls.MenuItem>("RedWord");
            this.ShowHeadDetail = base.GetControl<Galbenia.Windows.Controls.MenuItem>("ShowHeadDetail");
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
            this.ExchangeRate = base.GetControl<Galbenia.Windows.Controls.TextEdit>("ExchangeRate");
            this.ShareMode = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ShareMode");
            this.Explain = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Explain");
            this.Comment = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Comment");
            this.pnlList = base.GetControl<Galbenia.Windows.Controls.VPanel>("pnlList");
            this.customPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("customPanel");
            this.GridFy = base.GetControl<CarpaClient.Controls.FXGrid>("GridFy");
            this.GridRI = base.GetControl<CarpaClient.Controls.FXGrid>("GridRI");
            this.auditBill = base.GetControl<Galbenia.Windows.Controls.Button>("auditBill");
            this.auditBillProcess = base.GetControl<Galbenia.Windows.Controls.Button>("auditBillProcess");
            this.btnAmortize = base.GetControl<Galbenia.Windows.Controls.Button>("btnAmortize");
            this.btnSelectExpense = base.GetControl<Galbenia.Windows.Controls.Button>("btnSelectExpense");
            this.btnSelectBuybill = base.GetControl<Galbenia.Windows.Controls.Button>("btnSelectBuybill");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // __reportAction1 stays a local, and its two event subscriptions are the only link
            // between it and the action.
            Galbenia.Windows.Controls.ReportAction __reportAction1 = base.GetControl<Galbenia.Windows.Controls.ReportAction>("__reportAction1");
            this.LoadAuditBill = base.GetControl<Galbenia.Windows.Controls.Button>("LoadAuditBill");
            this.LoadDraft = base.GetControl<Galbenia.Windows.Controls.Button>("LoadDraft");
            this.VaildataDraft = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataDraft");
            this.VaildataSave = base.GetControl<Galbenia.Windows.Controls.Button>("VaildataSave");
            this.btnQueryAtype = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAtype");
            this.btnClose = base.GetControl<Galbenia.Windows.Controls.CloseButton>("btnClose");
            // The cast must succeed before any handler is attached. With an Action of another type
            // it throws InvalidCastException, and the form has no events wired.
            BuyExpenseAmortizeBillAction action = ((BuyExpenseAmortizeBillAction)(this.Action));
            // The form's own Change event goes to doFormChange, separately from the field-level
            // Change handlers below.
            this.Change += new EventHandler(action.doFormChange);
            // Closing passes CancelEventArgs, so doFormClose can set Cancel to keep the form open.
            this.Closing += new EventHandler<CancelEventArgs>(action.doFormClose);
            this.modifyBill.Click += new EventHandler(action.doModiBill);
            this.RedWord.Click += new EventHandler(action.doRedWord);
            this.ShowHeadDetail.Click += new EventHandler(action.doShowHeadDetail);
            this.btnBillLog.Click += new EventHandler(action.dobtnBillLog);
            this.btnUpFile.Click += new EventHandler(action.DoUpFile);
            this.btnPrintRecord.Click += new EventHandler(action.dobtnPrintRecord);
            this.btnAddPrintCount.Click += new EventHandler(action.doAddPrintCount);
            this.btnBillCustom.Click += new EventHandler(action.doBillCustom);
            this.btnSendMessage.Click += new EventHandler(action.doSendMessage);
            // BillDate, BillCode, Department and GridFy all share doDataChange. That handler
            // therefore gets a date edit, a text edit, a selector or a grid as sender and cannot
            // assume one type.
            this.BillDate.Change += new EventHandler(action.doDataChange);
            this.BillCode.Change += new EventHandler(action.doDataChange);
            // Employee and Subsite each have their own change handler instead of the shared
            // doDataChange.
            this.Employee.Change += new EventHandler(action.doEtypeChange);
            this.Subsite.Change += new EventHandler(action.doStypeChange);
            this.Department.Change += new EventHandler(action.doDataChange);
            // CurrencyChange has no do prefix, and the delegate binds to that exact method name.
            this.Currency.Change += new EventHandler(action.CurrencyChange);
            this.ShareMode.Change += new EventHandler(action.doShareModeChange);
            // Explain and Comment each get two handlers: one on Change and one on EnterPress,
            // which carries EnterPressEventArgs.
            this.Explain.Change += new EventHandler(action.doExpDataChange);
            this.Explain.EnterPress += new EventHandler<EnterPressEventArgs>(action.doExpEnterPress);
            this.Comment.Change += new EventHandler(action.doComDataChange);
            this.Comment.EnterPress += new EventHandler<EnterPressEventArgs>(action.doComEnterPress);
            // GridFy's NewRecord goes to doNewRecord with DataGridNewRecordEventArgs. GridRI has
            // no such handler, so only GridFy's new records reach the action this way.
            this.GridFy.NewRecord += new EventHandler<DataGridNewRecordEventArgs>(action.doNewRecord);
            this.GridFy.Change += new EventHandler(action.doDataChange);
            // CellBeginEdit, which carries DataGridCellBeginEditEventArgs, is the only GridRI
            // event subscribed here.
            this.GridRI.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(action.doGridCellBeginEdit);
            // DoChechBill and DoChechBillProcess must be spelled as in the action, and the two
            // audit buttons go to separate handlers.
            this.auditBill.Click += new EventHandler(action.DoChechBill);
            this.auditBillProcess.Click += new EventHandler(action.DoChechBillProcess);
            this.btnAmortize.Click += new EventHandler(action.doAmortize);
            this.btnSelectExpense.Click += new EventHandler(action.doSelectExpense);
            this.btnSelectBuybill.Click += new EventHandler(action.doSelectBuybill);
            // The report action gets its detail list and master data through these two events,
            // each with its own event-args type.
            __reportAction1.InitDetailList += new EventHandler<ReportInitDetailListEventArgs>(action.doInitReportDetailList);
            __reportAction1.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(action.doGetReportMasterData);
            // LoadAuditBill and LoadDraft each have their own handler, unlike the two Vaildata
            // buttons.
            this.LoadAuditBill.Click += new EventHandler(action.doLoadAuditBill);
            this.LoadDraft.Click += new EventHandler(action.doLoadDraft);
            // VaildataDraft and VaildataSave both call doVaildata, so any difference between the
            // two cases has to come from the sender or from state outside the arguments.
            this.VaildataDraft.Click += new EventHandler(action.doVaildata);
            this.VaildataSave.Click += new EventHandler(action.doVaildata);
            this.btnQueryAtype.Click += new EventHandler(action.doQueryAuditAtype);
        }
    }
}
